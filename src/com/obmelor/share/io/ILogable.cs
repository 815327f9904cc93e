/*
 * Appends a logging description of an object to a given StringBuilder.
 */
using System.Text;

namespace obmelor.share.io
{
    public interface ILogable
    {
        StringBuilder AppendLoggingString(StringBuilder sb);
    }
}
