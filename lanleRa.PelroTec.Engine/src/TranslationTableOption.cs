/*
 * Written for the build: what a translation column returns when the table has no match (TranslationColumn).
 */
namespace lanleRa.PelroTec.Engine
{
    public enum TranslationTableOption
    {
        ReturnSourceIfNoMatch,
        BlankIfNoMatch,
        DefaultDataIfNoMatch
    }
}
