/*
 * Holds one stored application message, a numeric id paired with its text, and offers two static
 * lookups by id through the inherited Get helpers. GetById returns the whole entity, while
 * GetMessage returns only the text and falls back to an empty string when nothing is found. The
 * setup and required-field overrides together mean a freshly reset message is not valid until a
 * non-zero id is assigned.
 */
namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Represents PelroTec application messages as defined in the DB.
    /// </summary>
    public class PelroTecMessage : EntityBase
    {
        /// <summary>
        /// Zero is the unset id: CheckRequired rejects it and HandleDerivedSetup resets to it.
        /// </summary>
        private int _id;
        private string _value;

        /// <summary>
        /// The ID of the message.
        /// </summary>
        public virtual int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// The value of the message.
        /// </summary>
        public virtual string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// The default constructor.
        /// </summary>
        public PelroTecMessage() {}

        /// <summary>
        /// Creates and returns an instance of a message.
        /// </summary>
        /// <param name="id">The ID of the message.</param>
        /// <param name="messageValue">The message value.</param>
        public PelroTecMessage(int id, string messageValue)
        {
            _id = id;
            _value = messageValue;
        }

        /// <summary>
        /// Return a message by it's ID.
        /// </summary>
        /// <param name="Id">The ID of the message.</param>
        /// <returns>The PelroTecMessage identified by the id provided.</returns>
        public static PelroTecMessage GetById(int Id)
        {
            // The 'as' cast yields null rather than throwing when Get returns null or an object of
            // another type.
            return Get(typeof(PelroTecMessage), Id) as PelroTecMessage;
        }

        /// <summary>
        /// Gets the required properties to be returned back to the data layer.
        /// </summary>
        /// <returns>True if all the required fields are populated, false otherwise.</returns>
        public override bool CheckRequired()
        {
            // Any id other than zero, including a negative one, passes.
            if (_id == 0)
                return false;

            return true;
        }

        /// <summary>
        /// Handles the default setup needed for a PelroTec message
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _id = 0;
            _value = string.Empty;
        }

        /// <summary>
        /// Gets the message from the DB
        /// </summary>
        /// <param name="messageId">The message ID</param>
        /// <returns>The message</returns>
        public static string GetMessage(int messageId)
        {
            /* This does not call GetById, in order to not reload the same message over
               again in the middle of the logging process. */
            PelroTecMessage message = PelroTecMessage.Get<PelroTecMessage>(messageId);
            // A missing message gives an empty string, so callers can use the result without a
            // null check.
            if (message == null)
                return string.Empty;
            
            return message.Value;
        }
    }
}
