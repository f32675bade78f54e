/*
 * Keeps one process-wide resolver that code reads through Current. It starts as
 * DefaultDependencyResolver, and SetResolver replaces it. IsDefault tells whether the current
 * resolver is of that default type.
 */
namespace lanleRa.PelroTec.Wcf.Library.DependencyInjection
{
    public static class DependencyResolver
    {
        public static IDependencyResolver Current { get; private set; }

        static DependencyResolver()
        {
            Current = new DefaultDependencyResolver();
        }

        public static bool IsDefault()
        {
            return Current is DefaultDependencyResolver;
        }

        public static void SetResolver(IDependencyResolver resolver)
        {
            Current = resolver;
        }
    }
}
