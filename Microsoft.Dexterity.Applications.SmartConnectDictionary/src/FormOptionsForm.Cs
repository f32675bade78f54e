using System;
using System.Collections.Generic;
using Microsoft.Dexterity.Bridge;
using Dic = Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{  
  [OriginalName("FormOptions")]
  public partial class FormOptionsForm : System.IDisposable
  {
    #region IDisposable

    /// <summary>
    /// Removes the form from the open forms list.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
    }

    /// <summary>
    /// Removes the form from the open forms list once, when
    /// managedResources is true. Does nothing when it is false.
    /// </summary>
    protected virtual void Dispose(bool managedResources)
    {
      if (!managedResources) 
        return;
          
      if (!Disposed_)
      {
        // Remove from the Open Forms list.
        root.Dictionary.Forms.Remove(root.Dictionary.Forms["FormOptions"]);
        Disposed_ = true;        
        // Clearing the instance lets Instance create a new
        // instance of the form.
        instance = null;
      }
    }    
    #endregion // IDisposable
    
    public FormProcedures Procedures { get { return this.procedures; } }
    public FormFunctions Functions { get { return this.functions; } }
    public FormCommands Commands { get { return this.commands; } }
    private FormProcedures procedures = new FormProcedures();
    private FormFunctions functions = new FormFunctions();
    private FormCommands commands = new FormCommands();    


    protected FormOptionsForm()
    {  
      
    }

    /// <summary>
    /// Forms use a singleton pattern.  To access the
    /// singleton instance for the form use
    /// FormOptionsForm.Instance
    /// </summary>
    internal static FormOptionsForm Instance
    {
      get
      {
        if (FormOptionsForm.instance == null)
          instance = new FormOptionsForm();
        return FormOptionsForm.instance;
      }
    }

    /// <summary>
    /// Determines if the original FormOptions form is open.
    /// </summary>
    public bool IsOpen 
    {
      get { return root.Dictionary.Forms["FormOptions"].IsOpen; }  
    }

    /// <summary>
    /// Sets or gets the IsChanged property, which is used to
    /// determine if a form is dirty.
    /// </summary>
    /// <returns>The IsChanged value.</returns>
    public bool IsChanged
    {
      get { return root.Dictionary.Forms["FormOptions"].IsChanged; }
      set { root.Dictionary.Forms["FormOptions"].IsChanged = value; }
    }
    
    /// <summary>
    /// Shows the Dexterity form.
    /// </summary>
    public void Open() 
    {
      root.Dictionary.Forms["FormOptions"].Open();
    }

    /// <summary>
    /// Close the form.
    /// </summary>
    public void Close() 
    {
      root.Dictionary.Forms["FormOptions"].Close();
    }

    /// <summary>
    /// Indicates the disposed state of the form.
    /// Value is true if the form is disposed, otherwise
    /// value is false.
    /// </summary>
    private bool Disposed_
    {
      get { return disposed; }
      set { disposed = value; }
    }

    /// <summary> For SmartConnect Map Options window of FormOptions. </summary>
    [OriginalName("SmartConnect Map Options")]
    public SmartConnectMapOptionsWindow SmartConnectMapOptions
    {
      get 
      {
        if (this._SmartConnectMapOptions == null)
          this._SmartConnectMapOptions = new SmartConnectMapOptionsWindow();
        return this._SmartConnectMapOptions;
      }
    }

    /// <summary> For SmartConnect Map Options window of FormOptions. </summary>
    [OriginalName("SmartConnect Map Options")]
    public class SmartConnectMapOptionsWindow
    {
      /// <summary>
      /// For internal use only.  This is an internal constructor.
      /// </summary>
      protected internal SmartConnectMapOptionsWindow()
      {        
      }
      
      /// <summary>
      /// Shows the SmartConnect Map Options window.
      /// </summary>
      public void Open() 
      {
        root.Dictionary.Forms["FormOptions"].Windows["SmartConnect Map Options"].Open();       
      }
      
      /// <summary>
      /// Close the window.
      /// </summary>
      public void Close() 
      {
        root.Dictionary.Forms["FormOptions"].Windows["SmartConnect Map Options"].Close();
      }
      
      /// <summary>
      /// Determines if the window is open.
      /// </summary>
      public bool IsOpen 
      {
        get { return root.Dictionary.Forms["FormOptions"].Windows["SmartConnect Map Options"].IsOpen; }        
      }
      
      /// <summary>
      /// Sets or gets the IsChanged property, which is used to
      /// determine if a window is dirty.
      /// </summary>
      /// <returns>The IsChanged value.</returns>
      public bool IsChanged
      {
        get { return root.Dictionary.Forms["FormOptions"].Windows["SmartConnect Map Options"].IsChanged; }
        set { root.Dictionary.Forms["FormOptions"].Windows["SmartConnect Map Options"].IsChanged = value; }  
      }
      
      /// <summary>
      /// Provide a way to move focus to this window, from another window.
      /// </summary>
      public void PullFocus()
      {
        root.Dictionary.Forms["FormOptions"].Windows["SmartConnect Map Options"].PullFocus();        
      }
      
      /// <summary>
      /// Occurs before the window opens.
      /// </summary>
      public event System.ComponentModel.CancelEventHandler OpenBeforeOriginal
      {
        add { root.Dictionary.Forms["FormOptions"].Windows["SmartConnect Map Options"].OpenBeforeOriginal += value; }
        remove { root.Dictionary.Forms["FormOptions"].Windows["SmartConnect Map Options"].OpenBeforeOriginal -= value; }
      }
      
      /// <summary>
      /// Occurs right after the window opens.
      /// </summary>
      public event System.EventHandler OpenAfterOriginal
      {
        add { root.Dictionary.Forms["FormOptions"].Windows["SmartConnect Map Options"].OpenAfterOriginal += value; }
        remove { root.Dictionary.Forms["FormOptions"].Windows["SmartConnect Map Options"].OpenAfterOriginal -= value; }
      }
      
      /// <summary>
      /// Occurs before the window closes.
      /// </summary>
      public event System.ComponentModel.CancelEventHandler CloseBeforeOriginal
      {
        add { root.Dictionary.Forms["FormOptions"].Windows["SmartConnect Map Options"].CloseBeforeOriginal += value; }
        remove { root.Dictionary.Forms["FormOptions"].Windows["SmartConnect Map Options"].CloseBeforeOriginal -= value; }
      }
      
      /// <summary>
      /// Occurs after the window closes.
      /// </summary>
      public event System.EventHandler CloseAfterOriginal
      {
        add { root.Dictionary.Forms["FormOptions"].Windows["SmartConnect Map Options"].CloseAfterOriginal += value; }
        remove { root.Dictionary.Forms["FormOptions"].Windows["SmartConnect Map Options"].CloseAfterOriginal -= value; }
      }
      
      /// <summary>
      /// Occurs before the window prints.
      /// </summary>
      public event System.ComponentModel.CancelEventHandler PrintBeforeOriginal
      {
        add { root.Dictionary.Forms["FormOptions"].Windows["SmartConnect Map Options"].PrintBeforeOriginal += value; }
        remove { root.Dictionary.Forms["FormOptions"].Windows["SmartConnect Map Options"].PrintBeforeOriginal -= value; }
      }

      /// <summary>
      /// Occurs after the window prints.
      /// </summary>
      public event System.EventHandler PrintAfterOriginal
      {
        add { root.Dictionary.Forms["FormOptions"].Windows["SmartConnect Map Options"].PrintAfterOriginal += value; }
        remove { root.Dictionary.Forms["FormOptions"].Windows["SmartConnect Map Options"].PrintAfterOriginal -= value; }
      }
      
      /// <summary>
      /// Occurs before the window becomes active.
      /// </summary>
      public event System.ComponentModel.CancelEventHandler ActivateBeforeOriginal
      {
        add { root.Dictionary.Forms["FormOptions"].Windows["SmartConnect Map Options"].ActivateBeforeOriginal += value; }
        remove { root.Dictionary.Forms["FormOptions"].Windows["SmartConnect Map Options"].ActivateBeforeOriginal -= value; }
      }

      /// <summary>
      /// Occurs after the window becomes active.
      /// </summary>
      public event System.EventHandler ActivateAfterOriginal
      {
        add { root.Dictionary.Forms["FormOptions"].Windows["SmartConnect Map Options"].ActivateAfterOriginal += value; }
        remove { root.Dictionary.Forms["FormOptions"].Windows["SmartConnect Map Options"].ActivateAfterOriginal -= value; }
      }
    }
    
    /// <summary>
    /// Occurs before the form opens.
    /// </summary>
    public event System.ComponentModel.CancelEventHandler OpenBeforeOriginal
    {
      add { root.Dictionary.Forms["FormOptions"].OpenBeforeOriginal += value; }
      remove { root.Dictionary.Forms["FormOptions"].OpenBeforeOriginal -= value; }
    }
    
    /// <summary>
    /// Occurs right after the form opens.
    /// </summary>
    public event System.EventHandler OpenAfterOriginal
    {
      add { root.Dictionary.Forms["FormOptions"].OpenAfterOriginal += value; }
      remove { root.Dictionary.Forms["FormOptions"].OpenAfterOriginal -= value; }
    }
    
    /// <summary>
    /// Occurs before the form closes.
    /// </summary>
    public event System.ComponentModel.CancelEventHandler CloseBeforeOriginal
    {
      add { root.Dictionary.Forms["FormOptions"].CloseBeforeOriginal += value; }
      remove { root.Dictionary.Forms["FormOptions"].CloseBeforeOriginal -= value; }
    }
    
    /// <summary>
    /// Occurs after the form closes.
    /// </summary>
    public event System.EventHandler CloseAfterOriginal
    {
      add { root.Dictionary.Forms["FormOptions"].CloseAfterOriginal += value; }
      remove { root.Dictionary.Forms["FormOptions"].CloseAfterOriginal -= value; }
    }
    
    /// <summary>
    /// Add a menu handler to the specified menu item.
    /// </summary>
    /// <param name="eventHandler">The event to attach.</param>
    /// <param name="menuItemName">The menu item name.</param>
    /// <param name="acceleratorKey">The accelerator key (short cut) to use.</param>
    public void AddMenuHandler(System.EventHandler eventHandler, string menuItemName, string acceleratorKey)
    {
      root.Dictionary.Forms["FormOptions"].AddMenuHandler(eventHandler, menuItemName, acceleratorKey);
    }
    
    /// <summary>
    /// Add a menu handler to the specified menu item,
    /// without an accelerator key.
    /// </summary>
    /// <param name="eventHandler">The event to attach.</param>
    /// <param name="menuItemName">The menu item name.</param>
    public void AddMenuHandler(System.EventHandler eventHandler, string menuItemName)
    {
      root.Dictionary.Forms["FormOptions"].AddMenuHandler(eventHandler, menuItemName, "");
    }
    
    /// <summary>
    /// This class contains all the procedures for the form.
    /// </summary>
    public class FormProcedures
    {
      protected internal FormProcedures()
      {        
      }
      
    }
    
    /// <summary>
    /// This class contains all the functions for the form.
    /// </summary>
    public class FormFunctions
    {
      protected internal FormFunctions()
      {        
      }
      
    }
    
    /// <summary>
    /// This class contains all the commands for the form.
    /// </summary>
    public class FormCommands
    {
      protected internal FormCommands()
      {        
      }
      
    }
    
    /// <summary> For Dexterity internal use only. </summary>
    private static FormOptionsForm instance; 
    
    /// <summary> For Dexterity internal use only. </summary>
    private bool disposed; 
    /// <summary> For Dexterity internal use only. </summary>
    private SmartConnectMapOptionsWindow _SmartConnectMapOptions; 
  }
}
