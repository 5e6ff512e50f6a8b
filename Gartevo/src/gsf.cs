/*
 * Checks a key string against an application code and today's date, and remembers the last key
 * that passes. Fields sit at fixed positions: characters 0-1 hold a hex day, 2-3 hold "FM", 4-5 a
 * hex month, 6-8 the app code, 9-11 a hex year and 12-13 "SP".
 */
using System;

namespace Gartevo
{
    public static class gsf
    {
        private static string msKey;
        static public bool CheckKey(string sKey, string sApp, DateTime oToday)
        {
            bool bResult = false;

            // A key shorter than 14 characters makes Substring throw ArgumentOutOfRangeException,
            // and a null key throws NullReferenceException.
            string sField = sKey.Substring(2, 2);
            if (sField == "FM")
            {
                sField = sKey.Substring(12, 2);
                if (sField == "SP")
                {
                    sField = sKey.Substring(6, 3);
                    if (sField == sApp)
                    {
                        sField = sKey.Substring(9, 3);
                        // The fields are read as hex, so "0A" gives 10; non-hex characters throw
                        // FormatException.
                        int iYear = Convert.ToInt32(sField, 16);
                        if (iYear >= oToday.Year)
                        {
                            // A later year passes at once; the current year passes only if the
                            // month and day fields are both at least today's.
                            if (iYear - oToday.Year == 0)
                            {
                                sField = sKey.Substring(4, 2);
                                int iMonth = Convert.ToInt32(sField, 16);
                                if (iMonth >= oToday.Month)
                                {
                                    sField = sKey.Substring(0, 2);
                                    int iDay = Convert.ToInt32(sField, 16);
                                    if (iDay >= oToday.Day)
                                    {
                                        bResult = true;
                                    }
                                }
                            }
                            else { bResult = true; }
                        }
                    }
                }
            }
            if (bResult)
            {
                // Key holds the last accepted key: a failed check leaves it unchanged, and it is
                // null until one check passes.
                msKey = sKey;
            }
            return bResult;
        }
        static public string Key {  get { return msKey; } }
    }
}
