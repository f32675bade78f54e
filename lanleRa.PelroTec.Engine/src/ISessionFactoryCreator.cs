/*
 * Builds an NHibernate ISessionFactory, the object from which database sessions are opened.
 */
using NHibernate;

namespace lanleRa.PelroTec.Engine
{
    public interface ISessionFactoryCreator
    {
        ISessionFactory Create();
    }
}
