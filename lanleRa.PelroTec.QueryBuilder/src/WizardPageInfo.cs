/*
 * Holds the callbacks and flags of one wizard page: how it is shown, checked and prepared, and
 * whether it has been shown or is enabled.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
    /// <summary>
    /// Parameterless callback stored as a page's check step.
    /// </summary>
    internal delegate void CheckProc();

    internal class WizardPageInfo
    {
        public ShowProc showProc;
        public CheckProc checkProc;
        public bool pageShown;
        public bool pageEnabled;
        public PrepareProc prepareProc;

        /// <summary>
        /// Every constructor starts with pageShown false; omitted arguments mean no check or
        /// prepare callback and an enabled page.
        /// </summary>
        public WizardPageInfo(ShowProc AShowProc)
        {
            showProc = AShowProc;
            checkProc = null;
            pageShown = false;
            pageEnabled = true;
            prepareProc = null;
        }

        public WizardPageInfo(ShowProc AShowProc, CheckProc ACheckProc)
        {
            showProc = AShowProc;
            checkProc = ACheckProc;
            pageShown = false;
            pageEnabled = true;
            prepareProc = null;
        }

        public WizardPageInfo(ShowProc AShowProc, CheckProc ACheckProc, bool AEnabled)
        {
            showProc = AShowProc;
            checkProc = ACheckProc;
            pageShown = false;
            pageEnabled = AEnabled;
            prepareProc = null;
        }

        public WizardPageInfo(ShowProc AShowProc, CheckProc ACheckProc, bool AEnabled, PrepareProc APrepareProc)
        {
            showProc = AShowProc;
            checkProc = ACheckProc;
            pageShown = false;
            pageEnabled = AEnabled;
            prepareProc = APrepareProc;
        }
    }
}
