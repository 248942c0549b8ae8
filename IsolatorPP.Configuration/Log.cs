/*
 * Accepts messages and format arguments and discards them; every body is empty.
 */
namespace IsolatorPP.Configuration
{
    public class Log
    {
        static Log()
        {
        }

        public static void WriteLog(string message, params object[] args)
        {
        }
    }
}
