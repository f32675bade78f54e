/*
 * Written for the build: the signed-in user of the web parts, set as the request's user (and the
 * thread's principal). SessionFactory keys its per-client session factories, connectors and setups
 * by ClientId; the web helpers read IsAdmin and UserId.
 */
using System;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Web;

namespace lanleRa.PelroTec.Engine.Security
{
    public class PelroTecPrincipal : IPrincipal
    {
        private readonly IIdentity _identity;

        public PelroTecPrincipal(IIdentity identity)
        {
            _identity = identity;
            Roles = new string[0];
        }

        public IIdentity Identity
        {
            get { return _identity; }
        }

        public Guid UserId { get; set; }
        public Guid ClientId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public bool IsAdmin { get; set; }
        public string AdUser { get; set; }
        public DateTime ExpiryDate { get; set; }
        public string[] Roles { get; set; }

        public bool IsInRole(string role)
        {
            return Roles != null && Roles.Contains(role);
        }

        /// <summary>
        /// The request's user when it is a PelroTecPrincipal, else the thread's; null outside a
        /// signed-in web request.
        /// </summary>
        public static PelroTecPrincipal Current
        {
            get
            {
                if (HttpContext.Current != null && HttpContext.Current.User is PelroTecPrincipal)
                    return (PelroTecPrincipal)HttpContext.Current.User;
                return Thread.CurrentPrincipal as PelroTecPrincipal;
            }
        }
    }
}
