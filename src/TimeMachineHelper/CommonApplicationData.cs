using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

namespace TimeMachineHelper
{
    /// <summary>
    /// This class contains methods which are required for working with data on local Windows drive
    /// </summary>
    public class CommonApplicationData
    {
        /// <summary>
        /// This method creates folder in guiven path.
        /// </summary>
        /// <param name="path">The path where folder will be created.</param>
        /// <param name="allUsers">Whether members of the built-in Users group are granted modify rights on the created folder.</param>
        public static void CreateFolders(string path, bool allUsers)
        {
            // The well-known SID for the built-in Users group, so the rule works whatever the
            // local language of the group name.
            var identity = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);
            // Only a folder created by this call gets the rule. An existing folder is left
            // unchanged even when allUsers is true.
            if (!Directory.Exists(path))
            {
                DirectoryInfo info = Directory.CreateDirectory(path);
                if (allUsers)
                {
                    DirectorySecurity ds = info.GetAccessControl();

                    // With these inheritance flags, files and subfolders created later inherit
                    // Modify, and PropagationFlags.None applies the rule to the folder itself as
                    // well.
                    var rule = new FileSystemAccessRule(
                    identity,
                    FileSystemRights.Modify,
                    InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                    PropagationFlags.None,
                    AccessControlType.Allow);

                    bool modified;
                    // Add merges the rule with the folder's existing entries instead of replacing
                    // them.
                    ds.ModifyAccessRule(AccessControlModification.Add, rule, out modified);
                    info.SetAccessControl(ds);
                }
            }
        }        
    }
}
