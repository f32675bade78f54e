/*
 * Abstract base describing a class by its name, owning assembly, functions and fields; subclasses
 * decide how a function or field is added and what text opens and closes the class. The
 * constructor creates both lists empty, so Functions and Fields are never null and callers change
 * those same lists in place.
 */
namespace lanleRa.PelroTec.Engine {
	using System;
	using System.Collections.Generic;

	public abstract class ClassBase {

		#region Private Members

		private string    _className  = null;
		private AssemblyBase _parentAssembly     = null;

		private List<FunctionBase>  _functions = null;
		private List<FieldBase> _fields = null;

		#endregion

		#region Public Members

		public string Name {
			get { return _className; }
		}

		public List<FunctionBase> Functions {
			get { return _functions; }
		}

		public List<FieldBase> Fields {
			get { return _fields; }
		}

		public AssemblyBase ParentAssembly {
			get { return _parentAssembly; }
		}

		public ClassBase(AssemblyBase parentAssembly, string className) {
			_className  = className;
			_parentAssembly = parentAssembly;

			_functions = new List<FunctionBase>();
			_fields = new List<FieldBase>();
		}

		public abstract FunctionBase AddFunction(string name, string code, string defaultReturnValue);
		public abstract FieldBase AddField(string name, string value, Type type);

		public abstract string ClassStart();
		public abstract string ClassEnd();

		#endregion
	}
}
