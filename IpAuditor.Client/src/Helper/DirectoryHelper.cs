/*
 * Per-user application data folder joined with the application's name, computed once when the
 * class initializes.
 */
using System;
using System.IO;

namespace IpAuditor.Client.Helper
{
    public static class DirectoryHelper
    {
        public static readonly string AppDir = Path.Combine(Environment.GetFolderPath(
               Environment.SpecialFolder.ApplicationData), IpAuditor.Domain.Clients.Origin.AppName);
    }
}
