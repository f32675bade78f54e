using System;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	/// <summary>
	/// It is a special class of TMenuItem with the
	/// additional FData pointer. This class is used
	/// in menus for popup commands.
	/// Do not confuse it with popup menu of the control.
	/// </summary>
	internal class CustomMenuItem:MenuItem
	{
		public object Data;
		public CustomMenuItem(string ACaption, EventHandler AHandler):base(ACaption, AHandler)
		{
		}
	}

	/// <summary>
	/// Imutable persistent item with Owner/Changed and BeginChanges/EndChanges record.
	/// Every SQLPersistent object has a Parent property which is an Owner.
	/// The Parent collects Owned SQLPersistent objects.
	/// The BeginChanges and EndChanges methods are used to group changes.
	/// If a property of any owned SQLPersistent item has been changed
	/// then the item calls Parent.Changed method.
	/// At  the  moment  of  item  creation   Parent   is  initialized  with
	/// standard Delphi Persitent.GetOwner  method  (notice  that  you  need
	/// initialize  this value if it is needed additional to Delphi Persistent
	/// initialization). The greatest Parent  (what   has  no  own  Owner)  is
	/// typically  TSQLQueryBuilder,  and changes are transfered into the
	/// TSQLQueryBuilder using the Changed method.
	/// </summary>
	public class UpdatablePersistent:IDisposable
	{
		UpdatablePersistent fParent;
		[System.ComponentModel.Browsable(false)]
		public UpdatablePersistent Parent {
			get
			{ return fParent; }
		}
		int fUpdate;
		bool fUpdated;
		[System.ComponentModel.Browsable(false)]
		public bool IsUpdating {
			get
			{ return GetIsUpdating(); }
		}
		internal event EventHandler Updated;
		public UpdatablePersistent(UpdatablePersistent parent)
		{
			fParent = parent;
		}
		public virtual void Dispose()
		{
		}
		public virtual void Assign(Object source)
		{
		}
		/// <summary>
		/// The parent is told first and then the local Updated handlers run, so a change rises
		/// through all owners.
		/// </summary>
		protected virtual void DoUpdated()
		{
			if (fParent != null)
			{
				fParent.NotifyUpdated();
			}
			if (this.Updated != null)
				this.Updated(this, EventArgs.Empty);
		}
		/// <summary>
		/// Inside a BeginUpdate/EndUpdate group the change is only marked and reported once, by the
		/// outermost EndUpdate; outside a group it is reported at once through a one-level group.
		/// </summary>
		protected void NotifyUpdated()
		{
			if (IsUpdating)
			{
				fUpdated = true;
			}
			else
			{
				BeginUpdate();
				fUpdated = true;
				EndUpdate();
			}
		}
		bool GetIsUpdating()
		{
			return (fUpdate > 0);
		}
		public void BeginUpdate()
		{
			fUpdate++;
		}
		public void EndUpdate()
		{
			// Only the outermost EndUpdate, with the counter still at 1, reports, and only if a
			// change was marked. EndUpdate without a matching BeginUpdate lets the counter go
			// below zero.
			if (fUpdate == 1 && fUpdated)
			{
				DoUpdated();
				fUpdated = false;
			}
			fUpdate--;
		}
		public void RegisterUpdateNotification(EventHandler handler)
		{
			Updated += handler;
		}
		public void UnregisterUpdateNotification(EventHandler handler)
		{
			Updated -= handler;
		}
	}
}
