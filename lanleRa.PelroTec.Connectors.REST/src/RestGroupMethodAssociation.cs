/*
 * Links one REST provider group to one REST method as a stored entity. All three properties are
 * virtual, as NHibernate needs in order to proxy them, and are marked as data members, so the link
 * and both of its ends are serialised with the data contract. The two-argument constructor fills
 * both ends and leaves Id at its default.
 */
using System;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.REST
{
    /// <summary>
    /// DESCRIPTION : This entity holds the REST Group Method data.
    /// </summary>
    [DataContract]
    public class RestGroupMethodAssociation : EntityBase
    {
        #region Private Members
        /// <summary>
        /// Id stays at the default Guid until something assigns it; neither constructor sets it.
        /// </summary>
        private Guid _id;
        /// <summary>
        /// Backing fields for the two ends of the link; they hold whole entities, not their ids.
        /// </summary>
        private RestProviderGroup _group;
        private RestMethod _method;
        #endregion
        #region Properties
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>
        /// The id.
        /// </value>
        [DataMember]
        public virtual Guid Id { set { _id = value; } get { return _id; } }

        /// <summary>Gets or sets the rest provider group.</summary>
        /// <value>The rest provider group.</value>
        [DataMember]
        public virtual RestProviderGroup RestProviderGroup { get { return _group; } set { _group = value; } }

        /// <summary>Gets or sets the rest method.</summary>
        /// <value>The rest method.</value>
        [DataMember]
        public virtual RestMethod RestMethod { get { return _method; } set { _method = value; } }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="RestGroupMethodAssociation"/> class.
        /// </summary>
        public RestGroupMethodAssociation() : base() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="RestGroupMethodAssociation"/> class.
        /// </summary>
        /// <param name="group">The group.</param>
        /// <param name="method">The method.</param>
        public RestGroupMethodAssociation(RestProviderGroup group, RestMethod method)
            : base()
        {
            // Either argument may be null; nothing here rejects it.
            RestProviderGroup = group;
            RestMethod = method;
        }
        #endregion

        #region Entity Methods

        /// <summary>
        ///     Handle any setup specific to the derived connector
        ///     Always called on construct of Entity
        /// </summary>
        public override void HandleDerivedSetup()
        {
        }

        /// <summary>
        /// Validate on save
        /// </summary>
        public override bool CheckRequired()
        {
            // Every association passes validation, including one whose group or method is null.
            return true;
        }

        #endregion
    }
}
