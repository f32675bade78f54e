/*
 * A persisted lookup value keyed by a string id, holding a return value and a selection flag. It
 * is loaded by id through EntityBase.Get and uses EntityBase's CheckRequired and
 * HandleDerivedSetup hooks for validation and reset.
 */
namespace lanleRa.PelroTec.Engine.Entities
{
    public class Constant : EntityBase
    {
        #region attributes

        private string _id;
        private string _returnValue;
        private bool _selected;

        #endregion attributes

        #region constructors

        public Constant() : base()
        {

        }
        /// <summary>
        /// Builds an unselected constant with the given id and value.
        /// </summary>
        public Constant(string id, string messageValue)
        {
            this._id = id;
            this._returnValue = messageValue;
            this._selected = false;
        }

        #endregion constructors

        #region methods

        public static Constant GetById(string Id)
        {
            // The result of Get is cast with as, so anything that is not a Constant comes back as
            // null.
            return Constant.Get(typeof(Constant), Id) as Constant;
        }

        public override bool CheckRequired()
        {
            // Only an exactly empty id fails. A null id passes, because it is compared with
            // string.Empty rather than tested for null.
            if (_id == string.Empty)
            {
                return false;
            }
            return true;
        }

        public override void HandleDerivedSetup()
        {
            this._id = string.Empty;
            this._returnValue = string.Empty;
            this._selected = false;
        }

        #endregion methods

        #region properties

        public virtual string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public virtual string ReturnValue
        {
            get { return _returnValue; }
            set { _returnValue = value; }
        }

        public virtual bool Selected
        {
            get { return _selected; }
            set { _selected = value; }
        }

        #endregion properties
    }
}
