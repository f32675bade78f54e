/*
 * Subclass of CrmAttribute whose new Level and Parent use separate untrimmed fields, not seen
 * through a base-typed reference; Save only returns true.
 */
namespace lanleRa.PelroTec.Engine {
	public class CrmSubAttribute : CrmAttribute {

		#region Private Members

		private int     _level;
		private string  _parent;

		#endregion

		#region Public Members

		public new int Level {
			get { return _level;  }
			set { _level = value;  }
		}

		public new string Parent {
			get { return _parent;  }
			set { _parent = value;  }
		}

		public CrmSubAttribute() {
		}

		public bool Save(){
			return true;
		}

		#endregion
	}
}
