/*
 * Holds seven constant string prefixes, MI00 to MI06, each ending in a colon and a space, grouped
 * under the message center comment.
 */
namespace Gartevo
{

    public static class Code
    {
        //Message center
        public const string MC_STEP0 = "MI00: ";
        public const string MC_STEP1 = "MI01: ";
        public const string MC_STEP2 = "MI02: ";
        public const string MC_STEP3 = "MI03: ";
        public const string MC_STEP4 = "MI04: ";
        public const string MC_STEP5 = "MI05: ";
        public const string MC_STEP6 = "MI06: ";
    }
}
