// Stand-in for the SystemInterface/SystemWrapper libraries: interfaces over System.IO, Environment,
// DateTime and Process, and wraps that call the real .NET member of the same name.
using System;
using System.Diagnostics;
using SystemInterface;
using SystemInterface.Diagnostics;
using SystemInterface.IO;

namespace SystemInterface
{
    /// <summary>
    /// IDateTime declares no members in this stub, and DateTimeWrap only stores its value, whereas
    /// the SystemInterface library's IDateTime exposes the DateTime members.
    /// </summary>
    public interface IDateTime
    {
    }

    public interface IEnvironment
    {
        void Exit(int exitCode);
    }
}

namespace SystemInterface.Security.AccessControl
{
    public interface IDirectorySecurity
    {
    }
}

namespace SystemInterface.IO
{
    public interface IDirectory
    {
        void CreateDirectory(string path);
        void Delete(string path);
    }

    public interface IFile
    {
        void Copy(string sourceFileName, string destFileName, bool overwrite);
        void Delete(string path);
        bool Exists(string path);
    }

    public interface IPath
    {
        string GetTempPath();
        string Combine(string path1, string path2);
        string GetFileName(string path);
    }
}

namespace SystemInterface.Diagnostics
{
    public interface IProcess : IDisposable
    {
        int ExitCode { get; }
        void WaitForExit();
    }
}

namespace SystemWrapper
{
    public class DateTimeWrap : IDateTime
    {
        private readonly DateTime _dateTime;
        public DateTimeWrap(DateTime dateTime) => _dateTime = dateTime;
    }

    public class EnvironmentWrap : IEnvironment
    {
        public void Exit(int exitCode) => Environment.Exit(exitCode);
    }
}

namespace SystemWrapper.IO
{
    public class DirectoryWrap : IDirectory
    {
        public void CreateDirectory(string path) => System.IO.Directory.CreateDirectory(path);
        public void Delete(string path) => System.IO.Directory.Delete(path);
    }

    public class FileWrap : IFile
    {
        public void Copy(string sourceFileName, string destFileName, bool overwrite) => System.IO.File.Copy(sourceFileName, destFileName, overwrite);
        public void Delete(string path) => System.IO.File.Delete(path);
        public bool Exists(string path) => System.IO.File.Exists(path);
    }

    public class PathWrap : IPath
    {
        public string GetTempPath() => System.IO.Path.GetTempPath();
        public string Combine(string path1, string path2) => System.IO.Path.Combine(path1, path2);
        public string GetFileName(string path) => System.IO.Path.GetFileName(path);
    }
}

namespace SystemWrapper.Diagnostics
{
    public class ProcessWrap : IProcess
    {
        private readonly Process _process;
        public ProcessWrap(Process process) => _process = process;
        public int ExitCode => _process.ExitCode;
        public void WaitForExit() => _process.WaitForExit();
        public void Dispose() => _process.Dispose();
    }
}
