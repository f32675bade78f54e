/*
 * Hands out the query designer's interface controls and form types, each taken from one of two
 * sources that QueryBuilder.UseDevExpressControls picks on every call. One source is the built-in
 * classes, constructed directly. The other is a static method of the same name, found by
 * reflection on a type loaded lazily from an add-on assembly in the application's base directory.
 * The DevExpressControlFactory property loads and caches that type, or accepts one the caller
 * assigns, and every factory method reads it only when the flag is set. Failures on the reflection
 * path are always rethrown as QueryBuilderException with the cause as inner exception; the
 * built-in path adds no wrapping.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
   /// <summary>
   /// If you wish to add your own control factory which creates your own derivatives of the SQLbuilder UI controls, 
   /// then compile your control factory into a dll with the same namespace and class name as the one below.
   /// 
   /// Note you write your own custom control factory or use the ActiveDatabaseSoftware.DevExpressControlFactory.dll
   /// </summary>
   public static class ControlFactory
   {
      /// <summary>
      /// Cached add-on factory type shared by every factory method in this class; null means
      /// nothing has been found yet, so the getter tries loading again on its next read.
      /// </summary>
      private static System.Type _deControlFactory = null;
      /// <summary>
      /// DevExpress Database Engineering product control factory assembly can be added to the project if you purchased this product separately
      /// </summary>
      public static System.Type DevExpressControlFactory
      {
         get
         {
            // Loading happens only when a read finds the cache empty. If the assembly loads but
            // holds no type of that full name, GetType returns null and the cache stays null, so
            // each later read repeats the load attempt.
            if (_deControlFactory == null)
            {
               try
               {
                  // The file name is appended to the application's base directory, so the add-on
                  // has to sit beside the application. A missing or unloadable file makes LoadFrom
                  // throw, and the catch below turns that into a QueryBuilderException.
                  System.Reflection.Assembly assembly = System.Reflection.Assembly.LoadFrom(System.AppDomain.CurrentDomain.BaseDirectory + @"ActiveDatabaseSoftware.DevExpressControlFactory.dll");
                  if (assembly != null)
                  {
                     // The type is looked up by its full name, so the add-on must declare it in
                     // this same namespace with exactly this class name. The factory methods then
                     // look up public methods by name on whatever type is found here.
                     _deControlFactory = assembly.GetType("lanleRa.PelroTec.Engine.QueryBuilder.DevExpressControlFactory");
                  }
               }
               catch (System.Exception ex)
               {
                  // The underlying message is appended after a blank line, and the exception
                  // itself is kept as the inner exception, so the original stack trace stays
                  // reachable.
                  throw new QueryBuilderException($"Failed to load assembly \"ActiveDatabaseSoftware.DevExpressControlFactory.dll\".\n\n{ex.Message}", ex);
               }
            }
            // A null result reaches callers as is. Their GetMethod call sits inside their own try
            // block, so they report it as a failed call wrapped in QueryBuilderException.
            return _deControlFactory;
         }
         set
         {
            // Assigning a type skips file loading entirely, so a caller can supply its own factory
            // type. Assigning null clears the cache, and the next read loads the assembly again.
            _deControlFactory = value;
         }
      }
      /// <summary>
      /// GetSplitter method returns an instance of ICustomSplitter
      /// </summary>
      /// <returns>
      /// An instance of ICustomSplitter is returned to the caller.
      /// </returns>
      public static ICustomSplitter GetSplitter()
      {
         // The flag is read on every call rather than once. Changing
         // QueryBuilder.UseDevExpressControls switches the source of all controls created
         // afterwards, while controls already created stay as they are.
         if (QueryBuilder.UseDevExpressControls)
         {
            try
            {
               // Type.GetMethod with only a name matches public methods and throws
               // AmbiguousMatchException when the add-on overloads that name. That exception, like
               // any other thrown here, ends up wrapped by the catch below.
               System.Reflection.MethodInfo method = DevExpressControlFactory.GetMethod("GetSplitter");
               if (method != null)
               {
                  // Invoke with a null target works only for a static method, and a null argument
                  // array fits only a parameterless one. A result that does not implement
                  // ICustomSplitter throws InvalidCastException, which is wrapped as well.
                  return (ICustomSplitter)method.Invoke(null, null);
               }
               else
               {
                  // This exception is thrown inside the try, so the catch wraps it again. The
                  // caller gets the failed-call text, a blank line, then this does-not-contain
                  // text, with this exception as InnerException.
                  throw new QueryBuilderException("DevExpressControlFactory does not contain GetSplitter() method.");
               }
            }
            catch (System.Exception ex)
            {
               // When the add-on method itself throws, Invoke raises TargetInvocationException,
               // whose own message is generic. The real cause therefore sits one level deeper in
               // the InnerException chain.
               throw new QueryBuilderException($"Failed to call GetSplitter() method from DevExpressControlFactory.\n\n{ex.Message}", ex);
            }
         }
         else
         {
            // The built-in path constructs the control directly with no try block, so any
            // constructor exception reaches the caller unwrapped.
            return new CustomSplitter();
         }
      }
      /// <summary>
      /// GetSplitContainer method returns an instance of ICustomSplitContainer
      /// </summary>
      /// <returns>
      /// An instance of ICustomSplitContainer is returned to the caller.
      /// </returns>
      public static ICustomSplitContainer GetSplitContainer()
      {
         // Same two-path dispatch as GetSplitter. The add-on method must be public, static and
         // parameterless, and must return something castable to ICustomSplitContainer.
         if (QueryBuilder.UseDevExpressControls)
         {
            try
            {
               System.Reflection.MethodInfo method = DevExpressControlFactory.GetMethod("GetSplitContainer");
               if (method != null)
               {
                  return (ICustomSplitContainer)method.Invoke(null, null);
               }
               else
               {
                  throw new QueryBuilderException("DevExpressControlFactory does not contain GetSplitContainer() method.");
               }
            }
            catch (System.Exception ex)
            {
               // Every failure on the add-on path arrives here and is rethrown with this method's
               // name in the message. That includes a load failure from the getter, the
               // missing-method case above and a failed cast.
               throw new QueryBuilderException($"Failed to call GetSplitContainer() method from DevExpressControlFactory.\n\n{ex.Message}", ex);
            }
         }
         else
         {
            // A new control is constructed on each call; the class keeps no reference to the
            // controls it hands out.
            return new CustomSplitContainer();
         }
      }
      /// <summary>
      /// GetCriteriaListControl method returns an instance of ICriteriaListControl
      /// </summary>
      /// <returns>
      /// An instance of ICriteriaListControl is returned to the caller.
      /// </returns>
      public static ICriteriaListControl GetCriteriaListControl(CriteriaList criteriaList)
      {
         // The criteria list travels as the only element of the argument array, so the add-on
         // method must take exactly one parameter that accepts a CriteriaList. A count mismatch
         // throws TargetParameterCountException and a type mismatch throws ArgumentException, and
         // both are wrapped below.
         if (QueryBuilder.UseDevExpressControls)
         {
            try
            {
               System.Reflection.MethodInfo method = DevExpressControlFactory.GetMethod("GetCriteriaListControl");
               if (method != null)
               {
                  return (ICriteriaListControl)method.Invoke(null, new object[] { criteriaList });
               }
               else
               {
                  throw new QueryBuilderException("DevExpressControlFactory does not contain GetCriteriaListControl() method.");
               }
            }
            catch (System.Exception ex)
            {
               throw new QueryBuilderException($"Failed to call GetCriteriaListControl() method from DevExpressControlFactory.\n\n{ex.Message}", ex);
            }
         }
         else
         {
            // The same criteria list goes to the built-in constructor, so both paths bind the
            // control to the caller's list.
            return new CriteriaListControl(criteriaList);
         }
      }
      /// <summary>
      /// GetQueryStructureTree method returns an instance of IQueryStructureTree
      /// </summary>
      /// <returns>
      /// An instance of IQueryStructureTree is returned to the caller.
      /// </returns>
      public static IQueryStructureTree GetQueryStructureTree(QueryBuilder queryBuilder)
      {
         if (QueryBuilder.UseDevExpressControls)
         {
            try
            {
               System.Reflection.MethodInfo method = DevExpressControlFactory.GetMethod("GetQueryStructureTree");
               if (method != null)
               {
                  // The QueryBuilder is forwarded unchanged. Null is not checked here and is
                  // passed on to whichever implementation is chosen.
                  return (IQueryStructureTree)method.Invoke(null, new object[] { queryBuilder });
               }
               else
               {
                  throw new QueryBuilderException("DevExpressControlFactory does not contain GetQueryStructureTree() method.");
               }
            }
            catch (System.Exception ex)
            {
               throw new QueryBuilderException($"Failed to call GetQueryStructureTree() method from DevExpressControlFactory.\n\n{ex.Message}", ex);
            }
         }
         else
         {
            // Built-in tree bound to the same QueryBuilder instance that the add-on path would
            // receive.
            return new QueryStructureTree(queryBuilder);
         }
      }
      /// <summary>
      /// GetMetadataTree method returns an instance of IMetadataTree
      /// </summary>
      /// <returns>
      /// An instance of IMetadataTree is returned to the caller.
      /// </returns>
      public static IMetadataTree GetMetadataTree(QueryBuilder queryBuilder)
      {
         // Same dispatch and argument as GetQueryStructureTree; only the looked-up name and the
         // cast target differ. When editing any of these methods, the name string, the cast and
         // both messages have to change together.
         if (QueryBuilder.UseDevExpressControls)
         {
            try
            {
               System.Reflection.MethodInfo method = DevExpressControlFactory.GetMethod("GetMetadataTree");
               if (method != null)
               {
                  // The add-on method is matched by name, and the return type is not part of the
                  // lookup. This cast is the only check that the add-on result fits IMetadataTree.
                  return (IMetadataTree)method.Invoke(null, new object[] { queryBuilder });
               }
               else
               {
                  throw new QueryBuilderException("DevExpressControlFactory does not contain GetMetadataTree() method.");
               }
            }
            catch (System.Exception ex)
            {
               throw new QueryBuilderException($"Failed to call GetMetadataTree() method from DevExpressControlFactory.\n\n{ex.Message}", ex);
            }
         }
         else
         {
            return new MetadataTree(queryBuilder);
         }
      }
      /// <summary>
      /// GetTabControl method returns an instance of ICustomTabControl
      /// </summary>
      /// <returns>
      /// An instance of ICustomTabControl is returned to the caller.
      /// </returns>
      public static ICustomTabControl GetTabControl(QueryBuilder queryBuilder)
      {
         if (QueryBuilder.UseDevExpressControls)
         {
            try
            {
               System.Reflection.MethodInfo method = DevExpressControlFactory.GetMethod("GetTabControl");
               if (method != null)
               {
                  // The cast to ICustomTabControl is what holds the add-on to the contract, since
                  // the reflection lookup matched by name alone.
                  return (ICustomTabControl)method.Invoke(null, new object[] { queryBuilder });
               }
               else
               {
                  throw new QueryBuilderException("DevExpressControlFactory does not contain GetTabControl() method.");
               }
            }
            catch (System.Exception ex)
            {
               throw new QueryBuilderException($"Failed to call GetTabControl() method from DevExpressControlFactory.\n\n{ex.Message}", ex);
            }
         }
         else
         {
            // Built-in tab control bound to the same QueryBuilder.
            return new CustomTabControl(queryBuilder);
         }
      }
      /// <summary>
      /// GetQueryTabPage method returns an instance of IQueryTabPage
      /// </summary>
      /// <returns>
      /// An instance of IQueryTabPage is returned to the caller.
      /// </returns>
      public static IQueryTabPage GetQueryTabPage(QueryBuilder queryBuilder, SubQuery query)
      {
         if (QueryBuilder.UseDevExpressControls)
         {
            try
            {
               System.Reflection.MethodInfo method = DevExpressControlFactory.GetMethod("GetQueryTabPage");
               if (method != null)
               {
                  // Arguments go in declaration order, QueryBuilder first and SubQuery second. The
                  // add-on method must list its parameters in that same order to bind.
                  return (IQueryTabPage)method.Invoke(null, new object[] { queryBuilder, query });
               }
               else
               {
                  throw new QueryBuilderException("DevExpressControlFactory does not contain GetQueryTabPage() method.");
               }
            }
            catch (System.Exception ex)
            {
               throw new QueryBuilderException($"Failed to call GetQueryTabPage() method from DevExpressControlFactory.\n\n{ex.Message}", ex);
            }
         }
         else
         {
            // The built-in tab page receives the same pair in the same order.
            return new QueryTabPage(queryBuilder, query);
         }
      }
      /// <summary>
      /// GetDataSourceControl method returns an instance of IDataSourceControl
      /// </summary>
      /// <returns>
      /// An instance of IDataSourceControl is returned to the caller.
      /// </returns>
      public static IDataSourceControl GetDataSourceControl(DataSource owner, IDiagramPane diagramPane)
      {
         if (QueryBuilder.UseDevExpressControls)
         {
            try
            {
               System.Reflection.MethodInfo method = DevExpressControlFactory.GetMethod("GetDataSourceControl");
               if (method != null)
               {
                  // Owner first, pane second. The pane is typed only as IDiagramPane, so if the
                  // add-on method asks for a concrete pane class, a pane of another class fails
                  // with ArgumentException, which is wrapped below.
                  return (IDataSourceControl)method.Invoke(null, new object[] { owner, diagramPane });
               }
               else
               {
                  throw new QueryBuilderException("DevExpressControlFactory does not contain GetDataSourceControl() method.");
               }
            }
            catch (System.Exception ex)
            {
               throw new QueryBuilderException($"Failed to call GetDataSourceControl() method from DevExpressControlFactory.\n\n{ex.Message}", ex);
            }
         }
         else
         {
            // Built-in control constructed with owner and pane in the same order as the add-on
            // call.
            return new DataSourceControl(owner, diagramPane);
         }
      }
      /// <summary>
      /// GetDiagramPane method returns an instance of IDiagramPane
      /// </summary>
      /// <returns>
      /// An instance of IDiagramPane is returned to the caller.
      /// </returns>
      public static IDiagramPane GetDiagramPane(UnionSubQueryPanel unionSubQueryPanel)
      {
         // Each factory method checks the flag on its own. A pane created while the flag was set
         // can therefore later be handed to GetDataSourceControl after the flag has been cleared,
         // so the two sources can meet.
         if (QueryBuilder.UseDevExpressControls)
         {
            try
            {
               System.Reflection.MethodInfo method = DevExpressControlFactory.GetMethod("GetDiagramPane");
               if (method != null)
               {
                  // The union subquery panel is the sole argument on the add-on path, matching the
                  // built-in constructor.
                  return (IDiagramPane)method.Invoke(null, new object[] { unionSubQueryPanel });
               }
               else
               {
                  throw new QueryBuilderException("DevExpressControlFactory does not contain GetDiagramPane() method.");
               }
            }
            catch (System.Exception ex)
            {
               throw new QueryBuilderException($"Failed to call GetDiagramPane() method from DevExpressControlFactory.\n\n{ex.Message}", ex);
            }
         }
         else
         {
            return new DiagramPane(unionSubQueryPanel);
         }
      }
      /// <summary>
      /// GetUnionButton method returns an instance of IUnionButton
      /// </summary>
      /// <returns>
      /// An instance of UnionButton is returned to the caller.
      /// </returns>
      public static IUnionButton GetUnionButton(UnionSubQuery unionSubQuery)
      {
         // Passes the UnionSubQuery as the only argument on both paths, and a fresh button is made
         // per call.
         if (QueryBuilder.UseDevExpressControls)
         {
            try
            {
               System.Reflection.MethodInfo method = DevExpressControlFactory.GetMethod("GetUnionButton");
               if (method != null)
               {
                  return (IUnionButton)method.Invoke(null, new object[] { unionSubQuery });
               }
               else
               {
                  throw new QueryBuilderException("DevExpressControlFactory does not contain GetUnionButton() method.");
               }
            }
            catch (System.Exception ex)
            {
               throw new QueryBuilderException($"Failed to call GetUnionButton() method from DevExpressControlFactory.\n\n{ex.Message}", ex);
            }
         }
         else
         {
            return new UnionButton(unionSubQuery);
         }
      }
      /// <summary>
      /// GetAddObjectForm method returns an instance of IAddObjectForm
      /// </summary>
      /// <returns>
      /// An instance of IAddObjectForm is returned to the caller.
      /// </returns>
      public static IAddObjectForm GetAddObjectForm(QueryBuilder queryBuilder, MetadataContainer metadataContainer)
      {
         if (QueryBuilder.UseDevExpressControls)
         {
            try
            {
               System.Reflection.MethodInfo method = DevExpressControlFactory.GetMethod("GetAddObjectForm");
               if (method != null)
               {
                  // Two arguments, QueryBuilder then MetadataContainer, in that order. A null
                  // container is passed on as is to the invoked method or the constructed form.
                  return (IAddObjectForm)method.Invoke(null, new object[] { queryBuilder, metadataContainer });
               }
               else
               {
                  throw new QueryBuilderException("DevExpressControlFactory does not contain GetAddObjectForm() method.");
               }
            }
            catch (System.Exception ex)
            {
               throw new QueryBuilderException($"Failed to call GetAddObjectForm() method from DevExpressControlFactory.\n\n{ex.Message}", ex);
            }
         }
         else
         {
            return new AddObjectForm(queryBuilder, metadataContainer);
         }
      }
      /// <summary>
      /// GetDataSourcePropertiesFormType method returns the type of the DataSourcePropertiesForm.
      /// </summary>
      /// <returns>
      /// DataSourcePropertiesForm type is returned to the caller.
      /// </returns>
      public static System.Type GetDataSourcePropertiesFormType()
      {
         // This method and all the remaining ones return a Type rather than an instance. The
         // caller decides when the form is created and with which constructor arguments.
         if (QueryBuilder.UseDevExpressControls)
         {
            try
            {
               System.Reflection.MethodInfo method = DevExpressControlFactory.GetMethod("GetDataSourcePropertiesFormType");
               if (method != null)
               {
                  // A null return passes the cast unchanged and reaches the caller as a null Type.
                  // A result that is not a Type throws InvalidCastException and is wrapped below.
                  return (System.Type)method.Invoke(null, null);
               }
               else
               {
                  throw new QueryBuilderException("DevExpressControlFactory does not contain GetDataSourcePropertiesFormType() method.");
               }
            }
            catch (System.Exception ex)
            {
               throw new QueryBuilderException($"Failed to call GetDataSourcePropertiesFormType() method from DevExpressControlFactory.\n\n{ex.Message}", ex);
            }
         }
         else
         {
            // The built-in branch returns a type known at compile time and cannot fail.
            return typeof(DataSourcePropertiesForm);
         }
      }
      /// <summary>
      /// GetLinkPropertiesFormType method returns the type of the LinkPropertiesForm.
      /// </summary>
      /// <returns>
      /// LinkPropertiesForm type is returned to the caller.
      /// </returns>
      public static System.Type GetLinkPropertiesFormType()
      {
         // Same Type-returning pattern as GetDataSourcePropertiesFormType, here for the link
         // properties form.
         if (QueryBuilder.UseDevExpressControls)
         {
            try
            {
               System.Reflection.MethodInfo method = DevExpressControlFactory.GetMethod("GetLinkPropertiesFormType");
               if (method != null)
               {
                  // The returned Type is not checked against any base class here, so whatever the
                  // add-on reports is what the caller will try to create.
                  return (System.Type)method.Invoke(null, null);
               }
               else
               {
                  throw new QueryBuilderException("DevExpressControlFactory does not contain GetLinkPropertiesFormType() method.");
               }
            }
            catch (System.Exception ex)
            {
               throw new QueryBuilderException($"Failed to call GetLinkPropertiesFormType() method from DevExpressControlFactory.\n\n{ex.Message}", ex);
            }
         }
         else
         {
            return typeof(LinkPropertiesForm);
         }
      }
      /// <summary>
      /// GetQueryPropertiesAccessFormType method returns the type of the QueryPropertiesAccessForm.
      /// </summary>
      /// <returns>
      /// QueryPropertiesAccessForm type is returned to the caller.
      /// </returns>
      public static System.Type GetQueryPropertiesAccessFormType()
      {
         // One form type per database dialect follows. Each looks up a name string that must match
         // the method's own name exactly, because a typo shows up only at run time, as the
         // does-not-contain error.
         if (QueryBuilder.UseDevExpressControls)
         {
            try
            {
               System.Reflection.MethodInfo method = DevExpressControlFactory.GetMethod("GetQueryPropertiesAccessFormType");
               if (method != null)
               {
                  return (System.Type)method.Invoke(null, null);
               }
               else
               {
                  throw new QueryBuilderException("DevExpressControlFactory does not contain GetQueryPropertiesAccessFormType() method.");
               }
            }
            catch (System.Exception ex)
            {
               throw new QueryBuilderException($"Failed to call GetQueryPropertiesAccessFormType() method from DevExpressControlFactory.\n\n{ex.Message}", ex);
            }
         }
         else
         {
            return typeof(QueryPropertiesAccessForm);
         }
      }
      /// <summary>
      /// GetQueryPropertiesDB2FormType method returns the type of the QueryPropertiesDB2Form.
      /// </summary>
      /// <returns>
      /// QueryPropertiesDB2Form type is returned to the caller.
      /// </returns>
      public static System.Type GetQueryPropertiesDB2FormType()
      {
         // There is no per-form fallback. An add-on that lacks only this method makes the DB2 form
         // unavailable while the flag is set, instead of falling back to the built-in form.
         if (QueryBuilder.UseDevExpressControls)
         {
            try
            {
               System.Reflection.MethodInfo method = DevExpressControlFactory.GetMethod("GetQueryPropertiesDB2FormType");
               if (method != null)
               {
                  return (System.Type)method.Invoke(null, null);
               }
               else
               {
                  throw new QueryBuilderException("DevExpressControlFactory does not contain GetQueryPropertiesDB2FormType() method.");
               }
            }
            catch (System.Exception ex)
            {
               throw new QueryBuilderException($"Failed to call GetQueryPropertiesDB2FormType() method from DevExpressControlFactory.\n\n{ex.Message}", ex);
            }
         }
         else
         {
            return typeof(QueryPropertiesDB2Form);
         }
      }
      /// <summary>
      /// GetQueryPropertiesFBFormType method returns the type of the QueryPropertiesFBForm.
      /// </summary>
      /// <returns>
      /// QueryPropertiesFBForm type is returned to the caller.
      /// </returns>
      public static System.Type GetQueryPropertiesFBFormType()
      {
         // Each call repeats the GetMethod lookup, since only the add-on Type is cached and no
         // MethodInfo is kept.
         if (QueryBuilder.UseDevExpressControls)
         {
            try
            {
               System.Reflection.MethodInfo method = DevExpressControlFactory.GetMethod("GetQueryPropertiesFBFormType");
               if (method != null)
               {
                  return (System.Type)method.Invoke(null, null);
               }
               else
               {
                  throw new QueryBuilderException("DevExpressControlFactory does not contain GetQueryPropertiesFBFormType() method.");
               }
            }
            catch (System.Exception ex)
            {
               // A missing method here yields, for example, the failed-call text for
               // GetQueryPropertiesFBFormType, a blank line, then the does-not-contain text for
               // the same name.
               throw new QueryBuilderException($"Failed to call GetQueryPropertiesFBFormType() method from DevExpressControlFactory.\n\n{ex.Message}", ex);
            }
         }
         else
         {
            return typeof(QueryPropertiesFBForm);
         }
      }
      /// <summary>
      /// GetQueryPropertiesMSSQLFormType method returns the type of the QueryPropertiesMSSQLForm.
      /// </summary>
      /// <returns>
      /// QueryPropertiesMSSQLForm type is returned to the caller.
      /// </returns>
      public static System.Type GetQueryPropertiesMSSQLFormType()
      {
         // The getter runs inside this try, so whichever factory method first reaches the add-on
         // path after the flag is set pays the load cost, or reports the load failure.
         if (QueryBuilder.UseDevExpressControls)
         {
            try
            {
               System.Reflection.MethodInfo method = DevExpressControlFactory.GetMethod("GetQueryPropertiesMSSQLFormType");
               if (method != null)
               {
                  return (System.Type)method.Invoke(null, null);
               }
               else
               {
                  throw new QueryBuilderException("DevExpressControlFactory does not contain GetQueryPropertiesMSSQLFormType() method.");
               }
            }
            catch (System.Exception ex)
            {
               // A load failure is wrapped twice: first in the getter's exception about the
               // assembly, then here. Both messages appear one after the other, with the original
               // exception two levels down.
               throw new QueryBuilderException($"Failed to call GetQueryPropertiesMSSQLFormType() method from DevExpressControlFactory.\n\n{ex.Message}", ex);
            }
         }
         else
         {
            return typeof(QueryPropertiesMSSQLForm);
         }
      }
      /// <summary>
      /// GetQueryPropertiesMSSQLCEFormType method returns the type of the QueryPropertiesMSSQLCEForm.
      /// </summary>
      /// <returns>
      /// QueryPropertiesMSSQLCEForm type is returned to the caller.
      /// </returns>
      public static System.Type GetQueryPropertiesMSSQLCEFormType()
      {
         // Same pattern for the MSSQL CE properties form. The name string, cast and messages must
         // stay in step with the method name.
         if (QueryBuilder.UseDevExpressControls)
         {
            try
            {
               System.Reflection.MethodInfo method = DevExpressControlFactory.GetMethod("GetQueryPropertiesMSSQLCEFormType");
               if (method != null)
               {
                  return (System.Type)method.Invoke(null, null);
               }
               else
               {
                  throw new QueryBuilderException("DevExpressControlFactory does not contain GetQueryPropertiesMSSQLCEFormType() method.");
               }
            }
            catch (System.Exception ex)
            {
               throw new QueryBuilderException($"Failed to call GetQueryPropertiesMSSQLCEFormType() method from DevExpressControlFactory.\n\n{ex.Message}", ex);
            }
         }
         else
         {
            return typeof(QueryPropertiesMSSQLCEForm);
         }
      }
      /// <summary>
      /// GetQueryPropertiesMySQLFormType method returns the type of the QueryPropertiesMySQLForm.
      /// </summary>
      /// <returns>
      /// QueryPropertiesMySQLForm type is returned to the caller.
      /// </returns>
      public static System.Type GetQueryPropertiesMySQLFormType()
      {
         if (QueryBuilder.UseDevExpressControls)
         {
            try
            {
               System.Reflection.MethodInfo method = DevExpressControlFactory.GetMethod("GetQueryPropertiesMySQLFormType");
               if (method != null)
               {
                  // Invoke passes no arguments, so an add-on method that declares parameters fails
                  // with TargetParameterCountException, which is wrapped below.
                  return (System.Type)method.Invoke(null, null);
               }
               else
               {
                  throw new QueryBuilderException("DevExpressControlFactory does not contain GetQueryPropertiesMySQLFormType() method.");
               }
            }
            catch (System.Exception ex)
            {
               throw new QueryBuilderException($"Failed to call GetQueryPropertiesMySQLFormType() method from DevExpressControlFactory.\n\n{ex.Message}", ex);
            }
         }
         else
         {
            return typeof(QueryPropertiesMySQLForm);
         }
      }
      /// <summary>
      /// GetQueryPropertiesOracleFormType method returns the type of the QueryPropertiesOracleForm.
      /// </summary>
      /// <returns>
      /// QueryPropertiesOracleForm type is returned to the caller.
      /// </returns>
      public static System.Type GetQueryPropertiesOracleFormType()
      {
         // Same dispatch for the Oracle properties form; only the flag chooses between the add-on
         // type and the built-in one.
         if (QueryBuilder.UseDevExpressControls)
         {
            try
            {
               System.Reflection.MethodInfo method = DevExpressControlFactory.GetMethod("GetQueryPropertiesOracleFormType");
               if (method != null)
               {
                  return (System.Type)method.Invoke(null, null);
               }
               else
               {
                  throw new QueryBuilderException("DevExpressControlFactory does not contain GetQueryPropertiesOracleFormType() method.");
               }
            }
            catch (System.Exception ex)
            {
               throw new QueryBuilderException($"Failed to call GetQueryPropertiesOracleFormType() method from DevExpressControlFactory.\n\n{ex.Message}", ex);
            }
         }
         else
         {
            return typeof(QueryPropertiesOracleForm);
         }
      }
      /// <summary>
      /// GetQueryPropertiesPostgreSQLFormType method returns the type of the QueryPropertiesPostgreSQLForm.
      /// </summary>
      /// <returns>
      /// QueryPropertiesPostgreSQLForm type is returned to the caller.
      /// </returns>
      public static System.Type GetQueryPropertiesPostgreSQLFormType()
      {
         if (QueryBuilder.UseDevExpressControls)
         {
            try
            {
               System.Reflection.MethodInfo method = DevExpressControlFactory.GetMethod("GetQueryPropertiesPostgreSQLFormType");
               if (method != null)
               {
                  // A null Type returned by the add-on method is handed back as is; nothing on
                  // this path substitutes the built-in form.
                  return (System.Type)method.Invoke(null, null);
               }
               else
               {
                  throw new QueryBuilderException("DevExpressControlFactory does not contain GetQueryPropertiesPostgreSQLFormType() method.");
               }
            }
            catch (System.Exception ex)
            {
               throw new QueryBuilderException($"Failed to call GetQueryPropertiesPostgreSQLFormType() method from DevExpressControlFactory.\n\n{ex.Message}", ex);
            }
         }
         else
         {
            return typeof(QueryPropertiesPostgreSQLForm);
         }
      }
      /// <summary>
      /// GetQueryPropertiesSybaseFormType method returns the type of the QueryPropertiesSybaseForm.
      /// </summary>
      /// <returns>
      /// QueryPropertiesSybaseForm type is returned to the caller.
      /// </returns>
      public static System.Type GetQueryPropertiesSybaseFormType()
      {
         // Same dispatch for the Sybase properties form, with the same parameterless static method
         // required on the add-on type.
         if (QueryBuilder.UseDevExpressControls)
         {
            try
            {
               System.Reflection.MethodInfo method = DevExpressControlFactory.GetMethod("GetQueryPropertiesSybaseFormType");
               if (method != null)
               {
                  return (System.Type)method.Invoke(null, null);
               }
               else
               {
                  throw new QueryBuilderException("DevExpressControlFactory does not contain GetQueryPropertiesSybaseFormType() method.");
               }
            }
            catch (System.Exception ex)
            {
               throw new QueryBuilderException($"Failed to call GetQueryPropertiesSybaseFormType() method from DevExpressControlFactory.\n\n{ex.Message}", ex);
            }
         }
         else
         {
            return typeof(QueryPropertiesSybaseForm);
         }
      }
      /// <summary>
      /// GetQueryPropertiesSQLiteFormType method returns the type of the QueryPropertiesSQLiteForm.
      /// </summary>
      /// <returns>
      /// QueryPropertiesSQLiteForm type is returned to the caller.
      /// </returns>
      public static System.Type GetQueryPropertiesSQLiteFormType()
      {
         // Same dispatch for the SQLite properties form; any add-on failure surfaces as
         // QueryBuilderException, not as a built-in fallback.
         if (QueryBuilder.UseDevExpressControls)
         {
            try
            {
               System.Reflection.MethodInfo method = DevExpressControlFactory.GetMethod("GetQueryPropertiesSQLiteFormType");
               if (method != null)
               {
                  return (System.Type)method.Invoke(null, null);
               }
               else
               {
                  throw new QueryBuilderException("DevExpressControlFactory does not contain GetQueryPropertiesSQLiteFormType() method.");
               }
            }
            catch (System.Exception ex)
            {
               throw new QueryBuilderException($"Failed to call GetQueryPropertiesSQLiteFormType() method from DevExpressControlFactory.\n\n{ex.Message}", ex);
            }
         }
         else
         {
            return typeof(QueryPropertiesSQLiteForm);
         }
      }
      /// <summary>
      /// GetQueryPropertiesVistaDBFormType method returns the type of the QueryPropertiesVistaDBForm.
      /// </summary>
      /// <returns>
      /// QueryPropertiesVistaDBForm type is returned to the caller.
      /// </returns>
      public static System.Type GetQueryPropertiesVistaDBFormType()
      {
         // Same dispatch for the VistaDB properties form; the built-in branch below returns its
         // type directly and cannot fail.
         if (QueryBuilder.UseDevExpressControls)
         {
            try
            {
               System.Reflection.MethodInfo method = DevExpressControlFactory.GetMethod("GetQueryPropertiesVistaDBFormType");
               if (method != null)
               {
                  return (System.Type)method.Invoke(null, null);
               }
               else
               {
                  throw new QueryBuilderException("DevExpressControlFactory does not contain GetQueryPropertiesVistaDBFormType() method.");
               }
            }
            catch (System.Exception ex)
            {
               throw new QueryBuilderException($"Failed to call GetQueryPropertiesVistaDBFormType() method from DevExpressControlFactory.\n\n{ex.Message}", ex);
            }
         }
         else
         {
            return typeof(QueryPropertiesVistaDBForm);
         }
      }
   }
}
