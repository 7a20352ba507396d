// Stand-in for the licence check, for runs and tries without the maker's licence code: it refuses
// every key, and no key is made for it.
namespace ForexSpeedUp
{
    public class RegistrationManager
    {
        /// <summary>
        /// Always false: no key, null included, passes this stand-in.
        /// </summary>
        public bool CheckKey(string key)
        {
            return false;
        }
    }
}
