/*
 * An exception type that adds nothing to Exception except its type.
 */
using System;

namespace IpAuditor.Client.Exceptions
{
    public class ImportException : Exception
    {
    }
}
