// Stand-in for the game's generated On.* hook assembly: the hook added last is called first,
// and the orig it gets runs the hook added before it, down to the game's own method.
using System;

namespace On
{
    public static class RainWorld
    {
        public delegate void orig_OnModsInit(global::RainWorld self);
        public delegate void hook_OnModsInit(orig_OnModsInit orig, global::RainWorld self);

        public static event hook_OnModsInit OnModsInit;

        internal static orig_OnModsInit Chain(orig_OnModsInit orig)
        {
            return Hooks.Chain(OnModsInit, orig, (hook, next) => self => ((hook_OnModsInit)hook)(next, self));
        }
    }

    public static class PlayerGraphics
    {
        public delegate void orig_DrawSprites(global::PlayerGraphics self, global::RoomCamera.SpriteLeaser sLeaser, global::RoomCamera rCam, float timeStacker, UnityEngine.Vector2 camPos);
        public delegate void hook_DrawSprites(orig_DrawSprites orig, global::PlayerGraphics self, global::RoomCamera.SpriteLeaser sLeaser, global::RoomCamera rCam, float timeStacker, UnityEngine.Vector2 camPos);

        public static event hook_DrawSprites DrawSprites;

        internal static orig_DrawSprites Chain(orig_DrawSprites orig)
        {
            return Hooks.Chain(DrawSprites, orig, (hook, next) => (self, s, r, t, c) => ((hook_DrawSprites)hook)(next, self, s, r, t, c));
        }
    }

    internal static class Hooks
    {
        // Wraps orig in each hook, in the order they were added.
        internal static T Chain<T>(Delegate hooks, T orig, Func<Delegate, T, T> wrap)
        {
            foreach (Delegate hook in hooks?.GetInvocationList() ?? new Delegate[0])
            {
                orig = wrap(hook, orig);
            }
            return orig;
        }
    }
}
