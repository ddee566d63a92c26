/*
 * Adds an allow rule granting full control to the Everyone group to one file's access control
 * list. Any error is logged and then rethrown.
 */
namespace DradeVio.Welrevel.Libs.Infrastructure
{
    using System;
    using System.IO;
    using System.Security.AccessControl;
    using System.Security.Principal;

    public class WelrevelFilePermission
    {
        public void SetAllUserSystemFilePermission(string filePath)
        {
            try
            {
                FileInfo fileInfo = new FileInfo(filePath);
                FileSecurity fileSecurity = fileInfo.GetAccessControl();
                // WorldSid is the well-known Everyone identity. A null domain is accepted for it.
                FileSystemAccessRule fileSystemAccessRule = new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), FileSystemRights.FullControl, AccessControlType.Allow);
                fileSecurity.AddAccessRule(fileSystemAccessRule);
                fileInfo.SetAccessControl(fileSecurity);
            }
            catch(Exception e)
            {
               TheLogger.Error("Failed set Full Control to FileSecurity.");
               TheLogger.Error(e.Message);
               // A bare throw keeps the original stack trace.
               // WelrevelDataFileWriter.SetFilePermission catches it and only logs a warning.
               throw;         
            }
        }
    }
}
