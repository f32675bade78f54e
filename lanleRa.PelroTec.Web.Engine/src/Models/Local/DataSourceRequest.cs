/*
 * Carries the paging input for a data source read as two plain integers, Step and Take, with no
 * range checks, so zero or negative values pass through unchanged.
 */
namespace lanleRa.PelroTec.Web.Engine.Models.Local
{
    public class DataSourceRequest
    {
        /// <summary>
        /// Gets or sets the step.
        /// </summary>
        /// <value>
        /// The step.
        /// </value>
        public int Step { get; set; }

        /// <summary>
        /// Gets or sets the take.
        /// </summary>
        /// <value>
        /// The take.
        /// </value>
        public int Take { get; set; }
    }
}
