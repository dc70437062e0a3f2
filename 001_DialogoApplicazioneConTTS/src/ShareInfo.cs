/*
 * Records sharing metadata for an item: who created it, who last edited it, when, which app
 * variant made it and whether sharing is allowed. All values come from the process-wide strings
 * cached in ShareUtils. Created fills every field. Edited refreshes every field except AuthorCode,
 * which keeps the creator's code. ShareUtils.Initialize must run first, or the codes are empty.
 */
using System;

namespace Base
{
    [Serializable()]
    public class ShareInfo : Java.Lang.Object
    {

        public string CreationType;
        public string SharePermission;
        public string AuthorCode;
        public string UserCode;
        public DateTime EditTime;
        public ShareInfo()
        {

        }

        public void Created(DateTime CreationTime)
        {
            EditTime = CreationTime;
            Set_AuthorCode();
            Set_UserCode();
            Set_CreationType();
            Set_SharePermission();
        }

        public void Edited()
        {
            Set_EditTime();
            Set_UserCode();
            Set_CreationType();
            Set_SharePermission();
        }

        public void Set_CreationType()
        {
            // If no package name is cached yet, this yields "Full" and Set_SharePermission yields
            // "NotAllowed".
            if (ShareUtils.Get_PackageName() == "com.vellevia.dialogolite")
                this.CreationType = "Lite";
            else
            {
                this.CreationType = "Full";
            }

        }

        public void Set_SharePermission()
        {
            if (ShareUtils.Get_PackageName() == "com.vellevia.dialogo")
                this.SharePermission = "Allowed";
            else
            {
                this.SharePermission = "NotAllowed";
            }
        }

        public void Set_AuthorCode()
        {
            AuthorCode = ShareUtils.Get_SerialCode();
        }

        public void Set_UserCode()
        {
            UserCode = ShareUtils.Get_SerialCode();
        }

        public void Set_EditTime()
        {
            EditTime = DateTime.Now;
        }

        public string Get_SerialCode()
        {
            return ShareUtils.Get_SerialCode();
        }


    }
}
