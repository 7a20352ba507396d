// Stand-in for the licence check, for runs and tries without the maker's licence code: it refuses
// every key, and no key is made for it.
using ForexTesterSoftware.Lib;

namespace ForexSpeedUp
{
    public static class KeyChecker
    {
        /// <summary>
        /// This computer's id, the one the registration form shows.
        /// </summary>
        public static string GetHardwareID()
        {
            return Utils.GetHardwareId();
        }

        /// <summary>
        /// Always false: the stored key never passes this stand-in.
        /// </summary>
        public static bool CheckKey()
        {
            return false;
        }
    }
}
