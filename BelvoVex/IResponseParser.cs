using System.IO;
using System.Linq;
using BelvoVex.Model;

namespace BelvoVex
{
    /// <summary>
    /// Parsers are stateful: Init loads the reply and Parse reads from that loaded reply.
    /// </summary>
    public interface IResponseParser
    {
        /// <summary>
        /// Initialize parser.
        /// </summary>
        /// <param name="responseStream">Stream of reply to parse.</param>
        void Init(StreamReader responseStream);

        /// <summary>
        /// Parse to get validation data from the response
        /// </summary>
        /// <returns></returns>
        ValidationData Parse();
    }
}
