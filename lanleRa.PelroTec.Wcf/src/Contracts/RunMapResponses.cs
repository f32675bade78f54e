/*
 * A WCF collection of run results, so several map runs can return together. It starts empty or is
 * copied from a sequence.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Wcf.Contracts
{
    [CollectionDataContract]
    public class RunMapResponses : List<RunMapResponse>
    {
        public RunMapResponses()
        {
        }

        public RunMapResponses(IEnumerable<RunMapResponse> source)
            : base(source)
        {
        }
    }
}
