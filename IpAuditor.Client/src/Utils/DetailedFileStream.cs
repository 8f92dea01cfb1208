/*
 * FileStream that keeps a running count of bytes written and raises Progress after each array
 * write.
 */
using System;
using System.IO;

namespace IpAuditor.Client.Utils
{
    public class DetailedFileStream : FileStream
    {
        public DetailedFileStream(string path, FileMode mode) : base(path, mode)
        {
        }

        public event EventHandler Progress;

        public long CurrentSize { get; private set; }

        public override void Write(byte[] array, int offset, int count)
        {
            base.Write(array, offset, count);
            // Counts from zero, not from the file's existing length; Progress gets null arguments.
            CurrentSize += count;
            Progress?.Invoke(this, null);
        }
    }
}
