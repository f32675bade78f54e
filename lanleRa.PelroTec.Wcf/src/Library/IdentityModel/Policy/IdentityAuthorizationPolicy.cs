/*
 * Attaches one fixed caller identity to WCF authorization. When evaluated, the policy issues a
 * system claim set holding the identity's name. It also stores the identity under the context
 * property that WCF reads for the primary identity.
 */
using System;
using System.Collections.Generic;
using System.IdentityModel.Claims;
using System.IdentityModel.Policy;
using System.Security.Principal;

namespace lanleRa.PelroTec.Wcf.Library.IdentityModel.Policy
{
    public class IdentityAuthorizationPolicy : IAuthorizationPolicy
    {
        private readonly IIdentity _identity;

        private const string AuthContextIdentityPropertyName = "Identities";

        public IdentityAuthorizationPolicy(IIdentity identity)
        {
            // Each instance gets a fresh GUID as its policy id.
            Id = Guid.NewGuid().ToString();
            _identity = identity;
        }

        #region IAuthorizationPolicy Members

        public string Id { get; private set; }

        public ClaimSet Issuer
        {
            get { return ClaimSet.System; }
        }

        /// <summary>
        /// Returning true tells WCF that evaluation is finished, so it is not called again. A null
        /// identity still yields a name claim, with a null value.
        /// </summary>
        public bool Evaluate(EvaluationContext context, ref object state)
        {
            // Build collection representing authorized identities.
            var identities = new List<IIdentity> { _identity };

            // Create basic rights.
            context.AddClaimSet(this, new DefaultClaimSet(Issuer, new Claim(ClaimTypes.Name, _identity == null ? null : _identity.Name, Rights.Identity)));

            // Add authorized identities collection to AuthorizationContext.
            if (context.Properties.ContainsKey(AuthContextIdentityPropertyName))
                context.Properties[AuthContextIdentityPropertyName] = identities;
            else
                context.Properties.Add(AuthContextIdentityPropertyName, identities);

            return true;
        }

        #endregion
    }
}
