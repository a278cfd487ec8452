/*
 * Wraps one FileStream, kept in the public fs field, behind create, open, read, write and close
 * calls that mostly report problems by return value. Each open method except FileCreate returns
 * null and leaves fs alone when the file is missing. Otherwise it stores the new stream in fs, so
 * reads, writes and FileClose act on the stream opened last. Reads and writes return -1 when no
 * stream is open or count is not positive. Reads put a zero byte after the data so it can be taken
 * as a zero-terminated string.
 */
using System;
using System.Linq;
using System.IO;
using System.Runtime.InteropServices;

namespace PrinoRix
{ 
    class DshFile
    {
        /// <summary>
        /// Null means no stream is open; the read and write methods then return -1.
        /// </summary>
        public FileStream fs = null;

        public DshFile()
        {
        }

        public FileStream FileCreate(String path, FileAccess access)
        {
            // FileMode.Create truncates an existing file or makes a new one, so no existence check
            // is made here.
            fs = new FileStream(path, FileMode.Create, access);
            return fs;
        }

        /// <summary>
        /// Clears a read-only attribute, then retries a failed delete every millisecond; the
        /// hundredth failure rethrows the exception. Returns at once if the file is absent, or if
        /// the file is gone after a failed attempt.
        /// </summary>
        public void FileDelete(String path)
        {
            FileInfo fi = new FileInfo(path);
            int retry_flag = 0;
            int retry_count = 0;
            for (; ; )
			{
				retry_flag = 0;
				if (fi.Exists)
				{
					if ((fi.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
					{
						fi.Attributes = FileAttributes.Normal;
					}
					try
					{
						fi.Delete();
					}
					catch
					{
						if (++retry_count >= 100) throw;
						System.Threading.Thread.Sleep(1);
						if (fi.Exists)
						{
							retry_flag = 1;
						}
					}
				}
				if (retry_flag == 0) return;
			}
        }

        public FileStream FileOpenRead(String path)
        {
            if (!File.Exists(path))
            {
                return null;
            }
            fs = new FileStream(path, FileMode.Open, FileAccess.Read);
            return fs;
        }

        public FileStream FileOpenWrite(String path)
        {
            if (!File.Exists(path))
            {
                return null;
            }
            fs = new FileStream(path, FileMode.Open, FileAccess.Write);
            return fs;
        }

        public FileStream FileOpenReadWrite(String path)
        {
            if (!File.Exists(path))
            {
                return null;
            }
            fs = new FileStream(path, FileMode.Open, FileAccess.ReadWrite);
            return fs;
        }

        public FileStream FileOpenAppend(String path)
        {
            if (!File.Exists(path))
            {
                return null;
            }
            fs = new FileStream(path, FileMode.Append, FileAccess.Write);
            return fs;
        }

        public void FileClose()
        {
            // Calling this twice is harmless because fs is null after the first close.
            if (fs == null) return;
            fs.Close();
            fs = null;
        }

        public int Read(IntPtr buff, int count)
        {
            if (count <= 0 || fs == null) return -1;
            // The extra bytes leave room for the zero written at b[size] even when all count bytes
            // are read.
            byte[] b = new byte[count + 2];
            int size = fs.Read(b, 0, count);
            b[size] = 0;
            if (size > 0)
            {
                // Copies size+1 bytes so the terminator reaches buff too, so buff must hold
                // count+1 bytes; a zero-length read copies nothing.
                Marshal.Copy(b, 0, buff, size + 1);
            }
            return size;
        }

        public int Read(byte[] buff, int count)
        {
            if (count <= 0 || fs == null) return -1;
            int size = fs.Read(buff, 0, count);
            // The zero goes at index size, so buff must be at least count+1 long: count 8 with 8
            // bytes read writes buff[8].
            buff[size] = 0;
            return size;
        }

        public String ReadString(int size)
        {
            IntPtr iptr;
            int rc;

            iptr = Marshal.AllocCoTaskMem(size + 1);
            // Pre-zeroing the first byte yields an empty string when Read returns 0 or -1 and
            // copies nothing.
            Marshal.WriteByte(iptr, 0);
            rc = Read(iptr, size);

            // Example: size 10 with 4 bytes read copies 4 bytes plus a zero, giving a 4-character
            // string.
            String s = Marshal.PtrToStringAnsi(iptr);

            Marshal.FreeCoTaskMem(iptr);
            return s;
        }

        public int ReadByte()
        {
            if (fs == null) return -1;
            return fs.ReadByte();
        }

        public int Write(IntPtr buff, int count)
        {
            if (count <= 0 || fs == null) return -1;
            byte[] b = new byte[count];
            Marshal.Copy(buff, b, 0, count);
            fs.Write(b, 0, count);
            return count;
        }

        public int Write(byte[] buff, int count)
        {
            if (count <= 0 || fs == null) return -1;
            fs.Write(buff, 0, count);
            return count;
        }

        public int WriteByte(byte d)
        {
            if (fs == null) return -1;
            fs.WriteByte(d);
            return 1;
        }
    }
}
