/*
 * Keeps one cached licence record for the process in the static field _instance, loads it from the
 * stored text Setup.Instance.RegistrationObject, refreshes it from the registration service
 * through CrmAccountInformation, and checks its dates, version and server count. Each outcome
 * other than a pass is reported by throwing RegistrationException with a number and a message for
 * the user. Instance fills the cache on first read, ClearInstance empties it, and
 * HandleRegistration, CheckNewInstall and the Setup methods overwrite or change it;
 * CheckNewInstall and IsValidForLogin read _instance directly. Serialise returns AES-encrypted
 * DataContract XML, which is the form Deserialise decrypts. Checks compare ExpiryDate,
 * ExtendedExpiryDate and RegisteredVersion with DateTime.Today and Setup.Instance.Version.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using FluentNHibernate.Conventions;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Exception raised during registration
    /// </summary>
    public class RegistrationException : Exception
    {
        /// <summary>
        /// Gets or sets the exception number:<br/>
        /// 1 - Error, 2 - Warning, 3 - Question
        /// </summary>
        /// <value>The exception number.</value>
        public int ExceptionNumber { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="RegistrationException"/> class.
        /// </summary>
        /// <param name="exceptionNumber">The exception number.</param>
        /// <param name="message">The message.</param>
        public RegistrationException(int exceptionNumber, string message)
            : base(message)
        {
            // The number is stored without checks. The methods below pass 0, 1, 2, 3 and 5, so
            // callers may receive any of these values.
            ExceptionNumber = exceptionNumber;
        }
    }
    
    /// <summary>
    /// Object containing PelroTec registration information
    /// </summary>
    public class RegistrationObject
    {
        /// <summary>
        /// The instance
        /// </summary>
        private static RegistrationObject _instance;

        /// <summary>
        /// PelroTec module enum.
        /// </summary>
        public enum PelroTecModule
        {
            /// <summary>
            /// PelroTecTrial,
            /// </summary>
            PelroTecTrial,

            /// <summary>
            /// PelroTecMonthly,
            /// </summary>
            PelroTecMonthly,

            /// <summary>
            /// PelroTecMigration,
            /// </summary>
            PelroTecMigration,

            /// <summary>
            /// PelroTec,
            /// </summary>
            PelroTec,

            /// <summary>
            /// Elite,
            /// </summary>
            Elite,

            // Modules that DestinationBase (bulk record limit) and the GP connector name.
            PelroTecXF,
            /// <summary>
            /// HandleRegistration maps only the five module names above from the account's text, so
            /// it never sets PelroTecXF or Core. The checks below give these two members no date
            /// handling of their own.
            /// </summary>
            Core
        }

        /// <summary>
        /// Gets or sets the account identifier.
        /// </summary>
        /// <value>The account identifier.</value>
        public Guid AccountId { get; set; }

        /// <summary>
        /// Gets or sets the name of the account.
        /// </summary>
        /// <value>The name of the account.</value>
        public string AccountName { get; set; }

        /// <summary>
        /// Gets or sets the module.
        /// </summary>
        /// <value>The module.</value>
        public PelroTecModule Module { get; set; }

        /// <summary>
        /// Gets or sets the registration date.
        /// </summary>
        /// <value>The registration date.</value>
        public DateTime RegistrationDate { get; set; }

        /// <summary>
        /// Gets or sets the expiry date.
        /// </summary>
        /// <value>The expiry date.</value>
        public DateTime ExpiryDate { get; set; }

        /// <summary>
        /// Gets or sets the extended expiry date.
        /// </summary>
        /// <value>The extended expiry date.</value>
        public DateTime ExtendedExpiryDate { get; set; }

        /// <summary>
        /// Gets or sets the allowed bulk record count.
        /// </summary>
        /// <value>The allowed bulk record count.</value>
        public int AllowedBulkRecordCount { get; set; }

        /// <summary>
        /// Gets or sets the allowed server count.
        /// </summary>
        /// <value>The allowed server count.</value>
        public int AllowedServerCount { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is lanlera.
        /// </summary>
        /// <value><c>true</c> if this instance is lanlera; otherwise, <c>false</c>.</value>
        public bool IsLanlera { get; set; }

        /// <summary>
        /// Gets the current server count.
        /// </summary>
        /// <value>The current server count.</value>
        public int CurrentServerCount
        {
            get 
            {
                // A null list counts as zero servers instead of throwing. This keeps the
                // server-limit comparisons working after Instances has been set to null.
                if (Instances != null)
                {
                    return Instances.Count;
                }
                return 0;
            }
        }

        /// <summary>
        /// Gets or sets the registered version.
        /// </summary>
        /// <value>The registered version.</value>
        public Version RegisteredVersion { get; set; }

        /// <summary>
        /// Gets or sets the connector names.
        /// </summary>
        /// <value>The connector names.</value>
        public IList<string> ConnectorNames { get; set; }

        /// <summary>
        /// Gets or sets the instances.
        /// </summary>
        /// <value>The instances.</value>
        public IList<string> Instances { get; set; }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="RegistrationObject" /> class.
        /// </summary>
        public RegistrationObject()
        {
                // The dates start at 1 January 1900, which is before any DateTime.Today, so every
                // check treats a fresh object as expired until real dates are set. Module is not
                // assigned and stays at its enum default, PelroTecTrial.
                AccountName = string.Empty;
                RegistrationDate = new DateTime(1900, 01, 01);
                ExpiryDate = new DateTime(1900, 01, 01);
                ExtendedExpiryDate = new DateTime(1900, 01, 01);
                AllowedBulkRecordCount = 0;
                AllowedServerCount = 0;
                Instances = new List<string>();
                ConnectorNames = new List<string>();
                RegisteredVersion = new Version(0, 0, 0, 0);
                IsLanlera = false;
        }

        /// <summary>
        /// Reads are cached. After the first load, later changes to
        /// Setup.Instance.RegistrationObject are not seen until ClearInstance runs.
        /// </summary>
        public static RegistrationObject Instance
        {
            get
            {
                // When nothing is cached and the stored text is null or empty, the getter returns
                // null. CheckRegistration treats that null as its early true result.
                if (_instance == null && !string.IsNullOrEmpty(Setup.Instance.RegistrationObject))
                {
                    // Exceptions from decryption are handled inside Deserialise, but parse
                    // failures are not, so bad stored XML throws to whoever reads Instance.
                    _instance = Deserialise();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Serialises this instance.
        /// </summary>
        /// <returns>System.String.</returns>
        public string Serialise()
        {
            IList<Type> types = new List<Type>();
            types.Add(GetType());
            // GetType() is used instead of typeof, so a derived instance is written under its own
            // type.
            var dcs = new DataContractSerializer(GetType(), types);

            string output;
            using (var ms = new MemoryStream())
            {
                dcs.WriteObject(ms, this);
                // The write leaves the position at the end, so ReadToEnd would return an empty
                // string without this rewind.
                ms.Seek(0, SeekOrigin.Begin);
                using (var reader = new StreamReader(ms))
                {
                    output = reader.ReadToEnd();
                }
            }
            // Deserialise decrypts this output, and it also accepts plain XML when decryption
            // throws.
            return EncryptionHelper.EncryptStringAES(output);
        }

        /// <summary>
        /// Deserialises this instance.
        /// </summary>
        public static RegistrationObject Deserialise()
        {
            string decryptedInput;
            // If decryption throws for any reason, the stored text is parsed as it is, so both
            // encrypted and plain stored values load.
            try
            {
                decryptedInput = EncryptionHelper.DecryptStringAES(Setup.Instance.RegistrationObject);
            }
            catch
            {
                // Registration object was unencrypted at time of deserialisation.
                decryptedInput = Setup.Instance.RegistrationObject;
            }

            var types = new List<Type>();
            types.Add(typeof(RegistrationObject));

            var deSerializer = new DataContractSerializer(typeof(RegistrationObject), types);
            // Encoding.ASCII turns each non-ASCII character into '?', so the XML parsed here holds
            // only ASCII text.
            using (MemoryStream stream = new MemoryStream(System.Text.Encoding.ASCII.GetBytes(decryptedInput)))
            {
                // ReadObject throws on malformed XML or on a root element of a different contract,
                // and nothing here catches it.
                return (RegistrationObject)deSerializer.ReadObject(stream);
            }
        }

        /// <summary>
        /// Deserialises the specified XML.
        /// </summary>
        /// <param name="xmlString">The xml string.</param>
        /// <returns>RegistrationObject.</returns>
        public static RegistrationObject Deserialize(string xmlString)
        {
            string decryptedInput;
            try
            {
                // This works like Deserialise, but the text comes from the argument, and the
                // result is returned without being stored in _instance.
                decryptedInput = EncryptionHelper.DecryptStringAES(xmlString);
            }
            catch
            {
                decryptedInput = Setup.Instance.RegistrationObject;
            }

            var types = new List<Type>();
            types.Add(typeof(RegistrationObject));

            var deSerializer = new DataContractSerializer(typeof(RegistrationObject), types);
            using (MemoryStream stream = new MemoryStream(System.Text.Encoding.ASCII.GetBytes(decryptedInput)))
            {
                return (RegistrationObject)deSerializer.ReadObject(stream);
            }
        }

        /// <summary>
        /// Clears RegistrationObject instance.
        /// </summary>
        public static void ClearInstance()
        {
            // The next read of Instance reloads from settings. Until then, CheckNewInstall and
            // IsValidForLogin see null, because they read the field directly.
            _instance = null;
        }

        /// <summary>
        /// Handles the registration.
        /// </summary>
        /// <param name="accountId">The account identifier.</param>
        /// <param name="accountName">Name of the account.</param>
        /// <param name="forLogin">if set to <c>true</c> [for login].</param>
        /// <exception cref="RegistrationException">
        /// Thrown when the account cannot be retrieved or the registration is not valid.
        /// </exception>
        public static void HandleRegistration(Guid accountId, string accountName, bool forLogin)
        {
            // GetAccount does not throw. A failed connection gives ErrorNumber 1, and a failed
            // parse gives ErrorNumber 10 with the exception message.
            var account = new CrmAccountInformation().GetAccount(accountId, accountName, Setup.CurrentSqlInstance);

            #region Account Information Retrieved

            // On success the cached object is updated in place. Fields the account does not
            // supply, RegisteredVersion and ExtendedExpiryDate, keep their cached values.
            if (account.ErrorNumber == 0)
            {
                if (_instance == null)
                {
                    _instance = new RegistrationObject();
                }

                // When the service returns new Guid(), the caller's accountId is stored instead.
                if (account.AccountId != new Guid())
                {
                    _instance.AccountId = account.AccountId;
                }
                else
                {
                    _instance.AccountId = accountId;
                }
                _instance.AccountName = account.AccountName;
                _instance.AllowedBulkRecordCount = account.BulkRecordCount;
                _instance.AllowedServerCount = account.AllowedServerCount;
                _instance.ExpiryDate = account.ExpiryDate;
                _instance.RegistrationDate = account.RegistrationDate;
                _instance.IsLanlera = account.IsLanlera;

                // Cached connectors are copied to a new list and the account's connectors are
                // added without duplicates, so the list only grows. For example, cached [A,B] plus
                // account [B,C] gives [A,B,C]. Contains is case-sensitive, and a null list from
                // the account makes the foreach throw.
                var existingConnectors = _instance.ConnectorNames.ToList();
                _instance.ConnectorNames = new List<string>();
                foreach (string connector in existingConnectors)
                {
                    _instance.ConnectorNames.Add(connector);
                }
                foreach (string connector in account.ConnectorNames)
                {
                    if (!_instance.ConnectorNames.Contains(connector))
                    {
                        _instance.ConnectorNames.Add(connector);
                    }
                }
                // Unlike the connectors, Instances is replaced completely by the account's list.
                _instance.Instances = new List<string>();
                foreach (string instance in account.Instances)
                {
                    _instance.Instances.Add(instance);
                }
                // These are exact, case-sensitive string matches. A module text that matches none
                // of them leaves Module unchanged, which for a new object means PelroTecTrial.
                if (account.Module == "PelroTecTrial")
                {
                    _instance.Module = PelroTecModule.PelroTecTrial;
                }
                if (account.Module == "PelroTecMonthly")
                {
                    _instance.Module = PelroTecModule.PelroTecMonthly;
                }
                if (account.Module == "PelroTecMigration")
                {
                    _instance.Module = PelroTecModule.PelroTecMigration;
                }
                if (account.Module == "PelroTec")
                {
                    _instance.Module = PelroTecModule.PelroTec;
                }
                if (account.Module == "Elite")
                {
                    _instance.Module = PelroTecModule.Elite;
                }

                if (_instance.RegisteredVersion == new Version(0, 0, 0, 0))
                {
                    if (_instance.Module == PelroTecModule.PelroTecMonthly)
                    {
                        if (_instance.ExpiryDate < DateTime.Today)
                        {
                            _instance.ExtendedExpiryDate = _instance.ExpiryDate.AddDays(account.DaysGrace);
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(Setup.Instance.RegistrationKey) && _instance.ExpiryDate < DateTime.Today)
                        {
                            _instance.ExtendedExpiryDate = DateTime.Today.AddDays(account.DaysGrace);
                        }
                    }
                }
                // For non-monthly modules on the running version, the test uses <=, so a licence
                // that expires today with no later grace date fails here. The later checks use <.
                if (_instance.RegisteredVersion == Setup.Instance.Version)
                {
                    if (_instance.Module == PelroTecModule.PelroTecMonthly)
                    {
                        if (_instance.ExpiryDate < DateTime.Today)
                        {
                            _instance.ExtendedExpiryDate = _instance.ExpiryDate.AddDays(account.DaysGrace);
                        }
                    }
                    else
                    {
                        if (_instance.ExpiryDate <= DateTime.Today && _instance.ExtendedExpiryDate <= DateTime.Today)
                        {
                            if (_instance.Module == PelroTecModule.PelroTecTrial)
                            {
                                throw new RegistrationException(1, "Your PelroTec Trial version has expired.");
                            }
                            throw new RegistrationException(1, "Your PelroTec instance has expired. Please contact your account representative at lanleRa Solutions.");
                        }
                    }
                }
                // Active grace means the extended date is after an expiry date that has already
                // passed. A finished grace period throws error 1. Otherwise warning 2 gives the
                // days left, for example an extended date 10 days ahead gives 10. Either throw
                // skips the checks below.
                if (_instance.ExtendedExpiryDate > _instance.ExpiryDate && _instance.ExpiryDate < DateTime.Today)
                {
                    if (_instance.ExtendedExpiryDate < DateTime.Today)
                    {
                        throw new RegistrationException(1, "Your PelroTec monthly subscription has expired.");
                    }
                    throw new RegistrationException(2, string.Format("Your PelroTec instance will expire in {0} days.", (_instance.ExtendedExpiryDate - DateTime.Today).Days));
                }
                // This is reached only when there is no active grace. Trial and monthly modules
                // fail outright. Other modules fail only when RegisteredVersion is null or older
                // than the running version.
                if (_instance.ExpiryDate < DateTime.Today)
                {
                    if (_instance.Module == PelroTecModule.PelroTecTrial)
                    {
                        throw new RegistrationException(1, "Your PelroTec Trial version has expired.");
                    }
                    if (_instance.Module == PelroTecModule.PelroTecMonthly)
                    {
                        throw new RegistrationException(1, "Your PelroTec monthly subscription has expired.");
                    }
                    if (_instance.RegisteredVersion == null)
                    {
                        throw new RegistrationException(1, "Your PelroTec instance has expired. Please contact your account representative at lanleRa Solutions.");
                    }   
                    else if (_instance.RegisteredVersion < Setup.Instance.Version)
                    {
                        throw new RegistrationException(1, "Your PelroTec instance has expired. Please contact your account representative at lanleRa Solutions.");
                    }

                }
                // At or over the limit, the current SQL instance must already be listed, compared
                // case-insensitively. For example, with a limit of 2 and [A,B], instance B passes
                // and instance C throws.
                if (_instance.AllowedServerCount <= _instance.CurrentServerCount)
                {
                    if (_instance.Instances.All(x => x.ToLower() != Setup.CurrentSqlInstance.ToLower()))
                    {
                        throw new RegistrationException(1, string.Format("You have reached the maximum number of registered instances."));
                    }
                }
            }
            else if (account.ErrorNumber == 1 || account.ErrorNumber == 2 || account.ErrorNumber == 3 || account.ErrorNumber == 10)
            {
                // Codes 1, 2, 3 and 10 become warning 2 with a message for that code. Any other
                // non-zero ErrorNumber returns without throwing and leaves _instance unchanged.
                string message = string.Empty;
                if (account.ErrorNumber == 1)
                {
                    message = "Unable to connect to the lanleRa Registration Server." + Environment.NewLine
                    + "Please make sure you are connected to the internet." + Environment.NewLine;
                }
                else if (account.ErrorNumber == 2)
                {
                    message = "We were unable to retrieve your account from the lanleRa Registration server." + Environment.NewLine
                    + "Please make sure the registration code you have enetered is correct." + Environment.NewLine;
                }
                if (account.ErrorNumber == 3)
                {
                    message = "PelroTec is not linked to your account inside the lanleRa Solutions system." + Environment.NewLine +
                        "Please contact lanleRa Support to rectify this issue.";
                }
                if (account.ErrorNumber == 10)
                {
                    // Code 10 includes the message captured by GetAccount.
                    message = "An unknown issue has occured:" + Environment.NewLine + account.ErrorMessage + Environment.NewLine + Environment.NewLine +
                        "Please contact lanleRa support to rectify the issue.";
                }
                throw new RegistrationException(2, message);
            }
            #endregion Account Information Retrieved           
        }

        /// <summary>
        /// Checks the registration.
        /// </summary>
        /// <returns>System.Boolean.</returns>
        public static bool CheckRegistration(string instance)
        {
            // This returns true when there is no registration, when a trial has expired, or when a
            // monthly module is past its extended date. It returns false after every check passes,
            // or early when the version and account name match.
            _instance = Instance;

            if (_instance == null)
            {
                return true;
            }

            #region PelroTecTrial
            if (_instance.Module == PelroTecModule.PelroTecTrial)
            {
                // An expired trial returns true. A trial that expires within 10 days throws
                // question 3; for example, expiry 4 days ahead gives "expire in 4 days".
                if (_instance.ExpiryDate < DateTime.Today)
                {
                    return true;
                }
                else if (_instance.ExpiryDate < DateTime.Today.AddDays(10))
                {
                    throw new RegistrationException(3, string.Format("Your PelroTec Trial version will expire in {0} days. Would you like to connect to the lanleRa Registration server to update your module?", (_instance.ExpiryDate - DateTime.Today).Days));
                }
            }
            #endregion PelroTecTrial

            #region Connoisseur
            else if (_instance.Module == PelroTecModule.PelroTecMonthly)
            {
                // The test uses DateTime.Now, not Today, so an extended date equal to today's
                // midnight already counts as past.
                if (_instance.ExtendedExpiryDate < DateTime.Now)
                {
                    return true;
                }
            }
            #endregion Connoisseur
            #region PelroTec etc.
            else if (_instance.Module.IsAny(new[] { PelroTecModule.PelroTec, PelroTecModule.Elite, PelroTecModule.PelroTecMigration }))
            {
                // A matching version with an account name returns false immediately. This skips
                // the expiry and server checks and the version stamp below.
                if (_instance.RegisteredVersion == Setup.Instance.Version && !string.IsNullOrEmpty(_instance.AccountName))
                {
                    return false;
                }
                // Only major and minor are compared, so 2.1.3 and 2.1.9 count as the same. A null
                // RegisteredVersion throws NullReferenceException here.
                if (_instance.ExpiryDate < DateTime.Today)
                {
                    Version exipyVersion = new Version(_instance.RegisteredVersion.Major, _instance.RegisteredVersion.Minor);
                    Version setupVersion = new Version(Setup.Instance.Version.Major, Setup.Instance.Version.Minor);
                    if (exipyVersion < setupVersion)
                    {
                        throw new RegistrationException(2, "This version of PelroTec requires you to connect to the lanleRa Registration server to update PelroTec. You will be directed to the Registration window.");
                    }
                }
                // This runs whatever the expiry date. For example, registered 3.1 with 3.2 running
                // throws warning 2 even on a current licence.
                Version registeredVersion = new Version(_instance.RegisteredVersion.Major, _instance.RegisteredVersion.Minor);
                Version currentVersion = new Version(Setup.Instance.Version.Major, Setup.Instance.Version.Minor);
                if (registeredVersion < currentVersion)
                {
                    throw new RegistrationException(2, "This version of PelroTec requires you to connect to the lanleRa Registration server to update PelroTec. You will be directed to the Registration window.");
                }
                // A grace period that has started and ended throws warning 2. Grace that ends
                // within 10 days throws question 3 with the days left.
                if (_instance.ExpiryDate < _instance.ExtendedExpiryDate && _instance.ExtendedExpiryDate < DateTime.Today)
                {
                    throw new RegistrationException(2, "Your extended version of PelroTec has expired. You will be directed to the Registration window to update your subscription.");
                }
                if (_instance.ExpiryDate < _instance.ExtendedExpiryDate)
                {
                    if (_instance.ExtendedExpiryDate < DateTime.Today.AddDays(10))
                    {
                        throw new RegistrationException(3, string.Format("Your extended version of PelroTec will expire in {0} days. Do you want to connect to the lanleRa Registration server to update your subscription?.", (_instance.ExtendedExpiryDate - DateTime.Today).Days));
                    }
                }
            }
            #endregion PelroTec etc.
            // This fires only when the count equals the limit. The instance name comes from the
            // argument and is compared case-insensitively.
            if (_instance.AllowedServerCount == _instance.CurrentServerCount)
            {
                if (_instance.Instances.All(x => x.ToLower() != instance.ToLower()))
                {
                    throw new RegistrationException(1, string.Format("You have reached the maximum number of registered instances."));
                }
            }
            // Only the cached object is stamped here. Storing it requires Serialise.
            _instance.RegisteredVersion = Setup.Instance.Version;
            return false;
        }

        /// <summary>
        /// Checks the registration for login.
        /// </summary>
        /// <param name="accountGuid">The account unique identifier.</param>
        /// <exception cref="RegistrationException">The PelroTec instance has not been registered.</exception>
        public static void CheckNewInstall(Guid accountGuid, string instance)
        {
            // The field is read directly, so nothing is loaded from settings. A new default record
            // stays cached, and question 3 is thrown so the user can confirm it.
            if (_instance == null)
            {
                _instance = new RegistrationObject();

                // With a registration key, the record is PelroTec with expiry today and grace 30
                // days ahead, which the other checks treat as active grace. Without a key, it is a
                // trial that expires in one month.
                if (!string.IsNullOrEmpty(Setup.Instance.RegistrationKey))
                {
                    _instance.AccountId = accountGuid;
                    _instance.AllowedBulkRecordCount = 50;
                    _instance.AllowedServerCount = 4;
                    _instance.ExpiryDate = DateTime.Today;
                    _instance.ExtendedExpiryDate = DateTime.Today.AddDays(30);
                    _instance.RegistrationDate = DateTime.Today;
                    _instance.Module = PelroTecModule.PelroTec;
                    _instance.Instances.Add(Setup.CurrentSqlInstance);
                    _instance.RegisteredVersion = Setup.Instance.Version;

                    throw new RegistrationException(3, "You can use PelroTec for another 30 days. Do you want to continue?");
                }

                _instance.AccountId = accountGuid;
                _instance.AllowedBulkRecordCount = 50;
                _instance.AllowedServerCount = 4;
                _instance.ExpiryDate = DateTime.Today.AddMonths(1);
                _instance.RegistrationDate = DateTime.Today;
                _instance.Module = PelroTecModule.PelroTecTrial;
                _instance.Instances.Add(Setup.CurrentSqlInstance);
                _instance.RegisteredVersion = Setup.Instance.Version;

                throw new RegistrationException(3, "You can use PelroTec in Trial Mode. Do you want to continue?");
            }

            // Without active grace, a past expiry throws number 0 with empty text. With grace,
            // only a monthly module past its extended date throws.
            if (_instance.ExpiryDate >= _instance.ExtendedExpiryDate)
            {
                if (_instance.ExpiryDate < DateTime.Today)
                {
                    throw new RegistrationException(0, "");
                }
            }
            else if (_instance.Module == PelroTecModule.PelroTecMonthly && _instance.ExtendedExpiryDate < DateTime.Today)
            {
                throw new RegistrationException(0, "");
            }

            // The instance name comes from the argument. Failing this check also throws number 0
            // with no message.
            if (_instance.AllowedServerCount <= _instance.CurrentServerCount)
            {
                if (_instance.Instances.All(x => x.ToLower() != instance.ToLower()))
                {
                    throw new RegistrationException(0, "");
                }
            }
        }

        /// <summary>
        /// Checks the object for login.
        /// </summary>
        /// <param name="accountGuid">The account unique identifier.</param>
        /// <exception cref="RegistrationException">
        /// </exception>
        public static void IsValidForLogin(Guid accountGuid)
        {
            // The field is read directly, so _instance must already be filled by Instance,
            // HandleRegistration, CheckNewInstall or a Setup method.
            if (_instance == null)
            {
                throw new RegistrationException(1, "PelroTec has not been registered. The application will close.");
            }

            // An expired trial throws number 5, which is used nowhere else in this file.
            if (_instance.Module == PelroTecModule.PelroTecTrial && _instance.ExpiryDate < DateTime.Today)
            {
                throw new RegistrationException(5, "Your PelroTec PelroTecTrial version has expired.");
            }

            // A monthly module fails only when both the expiry date and the extended date are
            // past.
            if (_instance.Module == PelroTecModule.PelroTecMonthly && _instance.ExpiryDate < DateTime.Today
                && _instance.ExtendedExpiryDate < DateTime.Today)
            {
                throw new RegistrationException(1, "Your PelroTec PelroTecMonthly subscription has expired.");
            }

            // For these modules, active grace is judged by the extended date alone, and otherwise
            // by the plain expiry date. PelroTecXF and Core skip every date check in this method.
            if (_instance.Module.IsAny(new[] { PelroTecModule.Elite, PelroTecModule.PelroTec, PelroTecModule.PelroTecMigration }))
            {
                if (_instance.ExpiryDate < _instance.ExtendedExpiryDate)
                {
                    if (_instance.ExtendedExpiryDate < DateTime.Today)
                    {
                        throw new RegistrationException(1, "Your PelroTec extended subscription has expired.");
                    }
                }
                else if (_instance.ExpiryDate < DateTime.Today)
                {
                    throw new RegistrationException(1, "Your PelroTec instance has expired. Please contact your account representative at lanleRa Solutions.");
                }
            }

            // Here the name checked is Setup.CurrentSqlInstance, not an argument.
            if (_instance.AllowedServerCount <= _instance.CurrentServerCount)
            {
                if (_instance.Instances.All(x => x.ToLower() != Setup.CurrentSqlInstance.ToLower()))
                {
                    throw new RegistrationException(1, "You have reached the maximum number of allowed instances for PelroTec. This instance cannot be registered.");
                }
            }
        }

        /// <summary>
        /// Sets up the lanlera full access.
        /// </summary>
        public static void SetupLanleraFullAccess()
        {
            // This replaces the cache with a PelroTec record that expires 200 years from today,
            // allows 100 servers and lists no instances. Since 0 < 100, the server-limit checks
            // pass.
            _instance = new RegistrationObject()
            {
                AccountId = new Guid(),
                AccountName = "lanleRa Integrated Business Solutions",
                ExpiryDate = DateTime.Today.AddYears(200),
                ExtendedExpiryDate = DateTime.Today.AddYears(200),
                RegistrationDate = DateTime.Today,
                AllowedBulkRecordCount = 0,
                AllowedServerCount = 100,
                ConnectorNames = new List<string>(),
                Instances = new List<string>(),
                RegisteredVersion = Setup.Instance.Version,
                Module = PelroTecModule.PelroTec
            };
            // With the key cleared, later checks that test RegistrationKey take their no-key
            // branches.
            Setup.Instance.RegistrationKey = string.Empty;
        }

        /// <summary>
        /// Sets up the trial version.
        /// </summary>
        /// <param name="instance">The instance.</param>
        public static void SetupTrialVersion(string instance)
        {
            // These are the trial values from CheckNewInstall's no-key branch, applied without the
            // confirming exception. The current SQL instance is listed as the only server.
            _instance = new RegistrationObject();
            _instance.AccountId = new Guid();
            _instance.AllowedBulkRecordCount = 50;
            _instance.AllowedServerCount = 4;
            _instance.ExpiryDate = DateTime.Today.AddMonths(1);
            _instance.RegistrationDate = DateTime.Today;
            _instance.Module = PelroTecModule.PelroTecTrial;
            _instance.Instances.Add(Setup.CurrentSqlInstance);
            _instance.RegisteredVersion = Setup.Instance.Version;
        }

        /// <summary>
        /// Sets up 30 day extension.
        /// </summary>
        /// <exception cref="RegistrationException">You can use PelroTec in Professional Mode for another 30 days. Do you want to continue?</exception>
        public static void Setup30DayExtension()
        {
            // The cache is replaced before the key test. Without a key, what remains is a bare new
            // object: 1900 dates, Module PelroTecTrial and no instances.
            _instance = new RegistrationObject();
            if (!string.IsNullOrEmpty(Setup.Instance.RegistrationKey))
            {
                // These are the 30-day grace values from CheckNewInstall's key branch, except that
                // AccountId keeps the new object's default.
                _instance.AllowedBulkRecordCount = 50;
                _instance.AllowedServerCount = 4;
                _instance.ExpiryDate = DateTime.Today;
                _instance.ExtendedExpiryDate = DateTime.Today.AddDays(30);
                _instance.RegistrationDate = DateTime.Today;
                _instance.Module = PelroTecModule.PelroTec;
                _instance.Instances.Add(Setup.CurrentSqlInstance);
                _instance.RegisteredVersion = Setup.Instance.Version;

                throw new RegistrationException(3, "You can use PelroTec in Professional Mode for another 30 days. Do you want to continue?");
            }
        }
    }
}
