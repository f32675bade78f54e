/*
 * Lays out the union bar of a query tab: operator controls, subquery buttons and group brackets
 * placed left to right in the order of the union tree. OnLayout first refreshes every item's union
 * operator, then positions each visible control in the order of the flattened tree; ReAlign
 * triggers that layout.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	[ToolboxItem(false)]
	public sealed class UnionNavBar : Panel
	{
		private readonly IQueryTabPage _queryTabPage;

		public IQueryTabPage QueryTabPage
		{
			get
			{
				return _queryTabPage;
			}
		}	

		public UnionNavBar(IQueryTabPage queryTabPage)
		{
			_queryTabPage = queryTabPage;
			Dock = DockStyle.None;
			Height = 36;
			BorderStyle = BorderStyle.None;
			BackColor = System.Drawing.SystemColors.Window;
			SetStyle(ControlStyles.Selectable, false);
		}


		/// <summary>
		/// Flattens the union tree depth first into l; a nested group is added both before and
		/// after its children, so its two occurrences mark where it starts and ends.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public void BuildList(ArrayList l, UnionGroup q)
		{
			for(int i=0; i < q.Count; i++)
			{
				if(q.Items[i] is UnionSubQuery)
				{
					l.Add(q.Items[i]);
				}
				else if(q.Items[i] is UnionGroup)
				{
					l.Add(q.Items[i]);

					BuildList(l, (UnionGroup)q.Items[i]);

					l.Add(q.Items[i]);
				}
			}
		}


		/// <summary>
		/// Each item is preceded by its operator control; a subquery adds its button, and a group
		/// adds its left bracket, its children's controls, then its right bracket.
		/// </summary>
		private void BuildControlList(IList l, UnionGroup q)
		{
			for(int i=0; i < q.Count; i++)
			{
				l.Add(q.Items[i].UnionOperatorControl);

				if(q.Items[i] is UnionSubQuery)
				{
					l.Add(((UnionSubQuery)q.Items[i]).UnionButton);
				}
				else if(q.Items[i] is UnionGroup)
				{
					l.Add(((UnionGroup)q.Items[i]).LeftBracket);
					BuildControlList(l, (UnionGroup)q.Items[i]);
					l.Add(((UnionGroup)q.Items[i]).RightBracket);
				}
			}
		}

		internal void FindQueryBounds(ArrayList l, UnionGroup q, out int i1, out int i2)
		{
			// Finds the group's two markers from BuildList: the first is nulled briefly so IndexOf
			// finds the second, then restored. For [A, G, B, C, G] this gives i1 = 1 and i2 = 4.
			i1 = l.IndexOf(q);
			l[i1] = null;
			i2 = l.IndexOf(q);
			l[i1] = q;
		}

		private void AlignNavbarButtons(Control controlAligned, ref Rectangle alignRect)
		{
			int left = alignRect.Left;
			int top = alignRect.Top;

			int width = controlAligned.Width;
			int height = controlAligned.Height;

			// Advances the layout rectangle by the control's width, so the next control starts at
			// its right edge.
			alignRect.X += width;

			if(controlAligned is Bracket)
			{
				// Brackets stretch to the full bar height; union operators are centred vertically.
				// In a 36-pixel bar a 20-pixel operator gets top 8.
				height = alignRect.Bottom - alignRect.Top;
			}
			else if(controlAligned is UnionOperator)
			{
				top = (alignRect.Bottom - alignRect.Top - height )/2;
			}

			controlAligned.SetBounds(left, top, width, height);
		}


		protected override void OnLayout(LayoutEventArgs e)
		{
			ArrayList l = new ArrayList();
			Control control;
			Rectangle rect = new Rectangle(ClientRectangle.Location, ClientRectangle.Size);

			BuildList(l, QueryTabPage.Query);
			// Operators are refreshed before the layout, because their state may change which
			// controls are visible.
			for(int i = 0; i < l.Count; i ++)
				((QueryBase) l[i]).UpdateUnionOperator();

			l.Clear();
			BuildControlList(l, QueryTabPage.Query);

			for(int i = 0; i < l.Count; i++)
			{
				control = (Control)l[i];

				// Invisible or missing controls take no room in the bar.
				if(control != null && control.Visible)
					AlignNavbarButtons(control, ref rect);
			}

			base.OnLayout (e);
		}

		public int CalcWidth()
		{
			// Sums the widths of visible child controls, which is the bar's total width when every
			// laid-out control is a child of this panel.
			int res = 0;
			for(int i = 0; i < Controls.Count; i++)
				if (Controls[i].Visible)
					res += Controls[i].Width;
			return res;
		}
		
		public void ReAlign()
		{
			PerformLayout();
			// Lays out the parent as well after the bar's own layout.
			if (Parent != null)
				Parent.PerformLayout();
		}
		

	}

}
