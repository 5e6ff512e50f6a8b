/*
 * Plain value structs with public fields and no methods: mail settings, SMTP server settings, a
 * user record and a preventive-item record. Because they are structs, assignment copies them, so
 * changing a field such as LastSentDate on a copy leaves the original unchanged. msUser.RoleId is
 * typed as UserSiTrackRole.
 */
using System;

namespace Gartevo
{
    public struct gsMailData
    {
        public string Subject;
        public string From;
        public string To;
        public string CC;
        public string BCC;
        public short Interval;
        public string Tpl;
        public short TplId;
        public DateTime LastSentDate;
    }

    public struct gsMailServer
    {
        public int Port;
        public string SmtpServer;
        public string CredMail;
        public string CredPass;
        public bool EnabledSSL;
    }

    public struct msUser
    {
        public int IdUser;
        public string User;
        public string Label;
        public string Name;
        public string Surname;
        public string Role;
        public UserSiTrackRole RoleId;
        public bool IsStaff;
    }

    public struct gsPreventiveItem
    {
        public int ActId;
        public string Activity;
        public string Item;
    }
}
