/*
 * Topic modes 1 to 6 exposed as static read-only properties; unlike const fields, they cannot
 * serve as switch case labels.
 */
namespace Pellenex.Enum
{

    /// <summary>
    ///  贴子模式
    /// </summary>
    public sealed class TopicMode
    {
        public static int Normal { get { return 1; } }
        public static int Vote { get { return 2; } }
        public static int Right { get { return 3; } }
        public static int Coin { get { return 4; } }
        public static int Reply { get { return 5; } }
        public static int Color { get { return 6; } }
    }
}
