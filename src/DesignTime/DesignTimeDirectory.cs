/*
 * Implements IDirectory without touching the file system. The methods here that change state do
 * nothing. Enumerations return new empty lists, array queries return new empty arrays, Exists
 * reports false, path queries return empty strings, and time queries return the current local
 * time. Because writes are discarded, later reads never reflect them, so code run against this
 * class sees an empty directory tree whatever it has done before.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SystemInterface;
using SystemInterface.IO;
using SystemInterface.Security.AccessControl;
using SystemWrapper;

namespace taldario.PDFCreator.Setup.GUI.DesignTime
{
    internal partial class DesignTimeDirectory : IDirectory
    {
        /// <summary>
        /// Like the other void members, discards its arguments; a following Exists call still
        /// returns false.
        /// </summary>
        public void CreateDirectory(string path)
        {
        }

        public void Delete(string path)
        {
        }

        public void Delete(string path, bool recursive)
        {
        }

        public IEnumerable<string> EnumerateDirectories(string path)
        {
            // A new list is returned on every call, so a caller that modifies the result does not
            // affect later calls; loops over it run zero times.
            return new List<string>();
        }

        public IEnumerable<string> EnumerateDirectories(string path, string searchPattern)
        {
            return new List<string>();
        }

        public IEnumerable<string> EnumerateDirectories(string path, string searchPattern, SearchOption searchOption)
        {
            return new List<string>();
        }

        public IEnumerable<string> EnumerateFiles(string path)
        {
            return new List<string>();
        }

        public IEnumerable<string> EnumerateFiles(string path, string searchPattern)
        {
            return new List<string>();
        }

        public IEnumerable<string> EnumerateFiles(string path, string searchPattern, SearchOption searchOption)
        {
            return new List<string>();
        }

        public IEnumerable<string> EnumerateFileSystemEntries(string path)
        {
            return new List<string>();
        }

        public IEnumerable<string> EnumerateFileSystemEntries(string path, string searchPattern)
        {
            return new List<string>();
        }

        public IEnumerable<string> EnumerateFileSystemEntries(string path, string searchPattern, SearchOption searchOption)
        {
            return new List<string>();
        }

        /// <summary>
        /// Always false, so code that creates a folder when one is missing will keep taking that
        /// branch.
        /// </summary>
        public bool Exists(string path)
        {
            return false;
        }

        public IDateTime GetCreationTime(string path)
        {
            // Like every time getter here, returns the current local time wrapped in DateTimeWrap,
            // whatever the path.
            return new DateTimeWrap(DateTime.Now);
        }

        public IDateTime GetCreationTimeUtc(string path)
        {
            // Returns DateTime.Now as well, the same local value as the non-UTC getter.
            return new DateTimeWrap(DateTime.Now);
        }

        public string GetCurrentDirectory()
        {
            // Returns an empty string, as does GetDirectoryRoot.
            return "";
        }

        public string[] GetDirectories(string path)
        {
            // A zero-length array, newly allocated each call.
            return new string[0];
        }

        public string[] GetDirectories(string path, string searchPattern)
        {
            return new string[0];
        }

        public string[] GetDirectories(string path, string searchPattern, SearchOption searchOption)
        {
            return new string[0];
        }

        public string GetDirectoryRoot(string path)
        {
            return "";
        }

        public string[] GetFiles(string path)
        {
            return new string[0];
        }

        public string[] GetFiles(string path, string searchPattern)
        {
            return new string[0];
        }

        public string[] GetFiles(string path, string searchPattern, SearchOption searchOption)
        {
            return new string[0];
        }

        public string[] GetFileSystemEntries(string path)
        {
            return new string[0];
        }

        public string[] GetFileSystemEntries(string path, string searchPattern)
        {
            return new string[0];
        }

        public IDateTime GetLastAccessTime(string path)
        {
            return new DateTimeWrap(DateTime.Now);
        }

        public IDateTime GetLastAccessTimeUtc(string path)
        {
            return new DateTimeWrap(DateTime.Now);
        }

        public IDateTime GetLastWriteTime(string path)
        {
            return new DateTimeWrap(DateTime.Now);
        }

        public IDateTime GetLastWriteTimeUtc(string path)
        {
            return new DateTimeWrap(DateTime.Now);
        }

        public string[] GetLogicalDrives()
        {
            // Reports no drives at all.
            return new string[0];
        }

        public void Move(string sourceDirName, string destDirName)
        {
        }

        public void SetAccessControl(string path, IDirectorySecurity directorySecurity)
        {
        }

        /// <summary>
        /// Discarded, so a later GetCreationTime still returns the current time rather than this
        /// value.
        /// </summary>
        public void SetCreationTime(string path, IDateTime creationTime)
        {
        }

        public void SetCreationTimeUtc(string path, IDateTime creationTimeUtc)
        {
        }

        public void SetCurrentDirectory(string path)
        {
        }

        public void SetLastAccessTime(string path, IDateTime lastAccessTime)
        {
        }

        public void SetLastAccessTimeUtc(string path, IDateTime lastAccessTimeUtc)
        {
        }

        public void SetLastWriteTime(string path, IDateTime lastWriteTime)
        {
        }

        public void SetLastWriteTimeUtc(string path, IDateTime lastWriteTimeUtc)
        {
        }
    }
}
