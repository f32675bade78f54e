/*
 * Written for the build: the NHibernate user type the ClassMaps put on credential and connection
 * columns. The property holds plain text; the column holds EncryptionHelper.EncryptStringAES of it.
 * A stored value that does not decrypt (written before encryption) is read as it is.
 */
using System;
using System.Data;
using System.Data.Common;
using NHibernate;
using NHibernate.Engine;
using NHibernate.SqlTypes;
using NHibernate.UserTypes;

namespace lanleRa.PelroTec.Engine
{
    [Serializable]
    public class EncryptedString : IUserType
    {
        public SqlType[] SqlTypes
        {
            get { return new[] { NHibernateUtil.String.SqlType }; }
        }

        public Type ReturnedType
        {
            get { return typeof(string); }
        }

        public bool IsMutable
        {
            get { return false; }
        }

        public new bool Equals(object x, object y)
        {
            return object.Equals(x, y);
        }

        public int GetHashCode(object x)
        {
            return x == null ? 0 : x.GetHashCode();
        }

        public object NullSafeGet(DbDataReader rs, string[] names, ISessionImplementor session, object owner)
        {
            var value = NHibernateUtil.String.NullSafeGet(rs, names[0], session) as string;
            if (string.IsNullOrEmpty(value))
                return value;
            try
            {
                return EncryptionHelper.DecryptStringAES(value);
            }
            catch (Exception)
            {
                return value;
            }
        }

        public void NullSafeSet(DbCommand cmd, object value, int index, ISessionImplementor session)
        {
            var parameter = cmd.Parameters[index];
            parameter.Value = value == null ? (object)DBNull.Value : EncryptionHelper.EncryptStringAES((string)value);
        }

        public object DeepCopy(object value)
        {
            return value;
        }

        public object Replace(object original, object target, object owner)
        {
            return original;
        }

        public object Assemble(object cached, object owner)
        {
            return cached;
        }

        public object Disassemble(object value)
        {
            return value;
        }
    }
}
