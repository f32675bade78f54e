/*
 * Checks user name and password credentials by handing each Validate call to a validator taken
 * from the current dependency resolver. The generic form looks that validator up by the chosen
 * type T.
 */
using System;
using System.IdentityModel.Selectors;
using lanleRa.PelroTec.Wcf.Library.DependencyInjection;

namespace lanleRa.PelroTec.Wcf.Library.IdentityModel.Selectors
{
    public class UserNamePasswordValidatorProxy : UserNamePasswordValidator
    {
        private readonly Lazy<UserNamePasswordValidator> _validator;

        public UserNamePasswordValidatorProxy()
        {
            // The Lazy resolves the inner validator on the first Validate call, once per proxy, so
            // GetValidator and its override run outside the constructor.
            _validator = new Lazy<UserNamePasswordValidator>(GetValidator);
        }

        public override void Validate(string userName, string password)
        {
            // Any exception the inner validator throws passes straight on, and WCF then rejects
            // the credentials.
            _validator.Value.Validate(userName, password);
        }

        public virtual UserNamePasswordValidator GetValidator()
        {
            return DependencyResolver.Current.GetInfrastructureService<UserNamePasswordValidator>();
        }
    }

    public class UserNamePasswordValidatorProxy<T> : UserNamePasswordValidatorProxy where T : UserNamePasswordValidator
    {
        public override UserNamePasswordValidator GetValidator()
        {
            return DependencyResolver.Current.GetInfrastructureService<UserNamePasswordValidator>(typeof(T));
        }
    }
}
