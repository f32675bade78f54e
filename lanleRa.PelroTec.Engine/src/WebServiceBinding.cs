/*
 * Stores the settings for a WCF connector binding, keyed by ConnectorType: four timeouts, buffer
 * and message size limits, and XML reader quotas. HandleDerivedSetup fills in defaults, and
 * ClientBindingConfig packs the twelve numbers into one colon-separated string in a fixed order
 * for a client to read back. CheckRequired accepts only a record whose ConnectorType is neither
 * null nor the empty string.
 */
using System.ServiceModel.Configuration;

namespace lanleRa.PelroTec.Engine
{
    public class WebServiceBinding : EntityBase
    {
        #region private Member Variables

        /// <summary>
        /// Identifies the connector. It is not part of ClientBindingConfig and gets no default in
        /// HandleDerivedSetup.
        /// </summary>
        private string _connectorType;
        /// <summary>
        /// The timeouts are stored as plain integers with no unit attached here.
        /// </summary>
        private int _closeTimeout;
        private int _openTimeout;
        private int _receiveTimeout;
        private int _sendTimeout;
        private int _maxBufferSize;
        private int _maxBufferPoolSize;
        private int _maxReceivedMessageSize;
        private int _maxDepth;
        private int _maxStringContentLength;
        private int _maxArrayLength;
        private int _maxBytesPerRead;
        private int _maxNameTableCharCount;


        #endregion private Member Variables

        #region public Member Variables

        public virtual string ConnectorType
        {
            get { return _connectorType; }
            set { _connectorType = value; }
        }


        public virtual int WebCloseTimeout
        {
            get { return _closeTimeout; }
            set { _closeTimeout = value; }
        }


        public virtual int WebOpenTimeout
        {
            get { return _openTimeout; }
            set { _openTimeout = value; }
        }

        public virtual int WebReceiveTimeout
        {
            get { return _receiveTimeout; }
            set { _receiveTimeout = value; }
        }


        public virtual int WebSendTimeout
        {
            get { return _sendTimeout; }
            set { _sendTimeout = value; }
        }


        public virtual int MaxBufferSize
        {
            get { return _maxBufferSize; }
            set { _maxBufferSize = value; }
        }


        public virtual int MaxBufferPoolSize
        {
            get { return _maxBufferPoolSize; }
            set { _maxBufferPoolSize = value; }
        }


        public virtual int MaxReceivedMessageSize
        {
            get { return _maxReceivedMessageSize; }
            set { _maxReceivedMessageSize = value; }
        }


        public virtual int MaxDepth
        {
            get { return _maxDepth; }
            set { _maxDepth = value; }
        }

        public virtual int MaxStringContentLength
        {
            get { return _maxStringContentLength; }
            set { _maxStringContentLength = value; }
        }


        public virtual int MaxArrayLength
        {
            get { return _maxArrayLength; }
            set { _maxArrayLength = value; }
        }

        public virtual int MaxBytesPerRead
        {
            get { return _maxBytesPerRead; }
            set { _maxBytesPerRead = value; }
        }


        public virtual int MaxNameTableCharCount
        {
            get { return _maxNameTableCharCount; }
            set { _maxNameTableCharCount = value; }
        }


        public virtual string ClientBindingConfig
        {
            get
            {
                // The order is the close, open, receive and send timeouts, then buffer size,
                // buffer pool size, received message size, depth, string content length, array
                // length, bytes per read and name table char count. With the defaults this gives
                // 10:10:10:10:65536:524288:65536:32:5242880:16384:4096:16384. Values are
                // identified only by their position in the string, so reordering or inserting a
                // field changes their meaning for any consumer.
                string result = string.Format("{0}:{1}:{2}:{3}:{4}:{5}:{6}:{7}:{8}:{9}:{10}:{11}",
                            _closeTimeout, _openTimeout, _receiveTimeout, _sendTimeout, _maxBufferSize, _maxBufferPoolSize, _maxReceivedMessageSize, _maxDepth,
                            _maxStringContentLength, _maxArrayLength, _maxBytesPerRead, _maxNameTableCharCount);


                return result;
            }
        }
        #endregion public Member Variables

        #region Constructors

        public WebServiceBinding()  {}

        #endregion Constructors

        #region EntityBase Methods
        public override void HandleDerivedSetup()
        {
            _closeTimeout = 10;
            _openTimeout = 10;
            _receiveTimeout = 10;
            _sendTimeout = 10;
            // For reference, 65536 is 64 × 1024, 524288 is 512 × 1024 and 5242880 is 5 × 1024 ×
            // 1024.
            _maxBufferSize = 65536;
            _maxBufferPoolSize = 524288;
            _maxReceivedMessageSize = 65536;
            _maxDepth = 32;
            _maxStringContentLength = 5242880;
            _maxArrayLength = 16384;
            _maxBytesPerRead = 4096;
            _maxNameTableCharCount = 16384; 

        }


        public override bool CheckRequired()
        {
            // Both the empty string and a null ConnectorType, which is its starting value
            // because setup does not assign it, fail this check.
            return !string.IsNullOrEmpty(_connectorType);

        }


        #endregion

    }
}
