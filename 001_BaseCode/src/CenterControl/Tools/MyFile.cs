/*
 * Recursively copies a directory tree, handling subdirectories first and then the files at each
 * level.
 */
using System;
using System.Resources;
using System.Data.SqlClient;
using System.IO;
namespace CYSAREX.GenCode.CenterControl.Tools
{
    public class MyFile
    {
        static public void CopyFiles(string varFromDirectory, string varToDirectory)
        {
            // The target is created even when the source does not exist, and in that case nothing
            // else happens.
            Directory.CreateDirectory(varToDirectory);
            if (!Directory.Exists(varFromDirectory)) return;

            string[] directories = Directory.GetDirectories(varFromDirectory);
            if (directories.Length > 0)
            {
                foreach (string d in directories)
                {
                    // The tail from the last backslash, separator included, is appended to the
                    // target, so C:\src\img copied to D:\dst gives D:\dst\img.
                    CopyFiles(d, varToDirectory + d.Substring(d.LastIndexOf(@"\")));
                }
            }
            string[] files = Directory.GetFiles(varFromDirectory);
            if (files.Length > 0)
            {
                foreach (string s in files)
                {
                    // File.Copy without the overwrite flag throws when the target file already
                    // exists.
                    File.Copy(s, varToDirectory + s.Substring(s.LastIndexOf(@"\")));
                }
            }
        }
    }
}
