/*
 * None is pinned to 0, the default value of any field of this type.
 */
namespace ForexSpeedUp.SerializeData
{
    public enum WaitForCloseTypes
    {
        None = 0,
        Master,
        BreakEven
    }
}
