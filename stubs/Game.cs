// Stand-in for the game's own assembly: the game and its renderer are not rebuilt, so its
// own methods do nothing but run the hooks that plugins add through On.*.
using UnityEngine;

public class RainWorld
{
    public void OnModsInit()
    {
        On.RainWorld.Chain(self => { })(this);
    }
}

public class PlayerGraphics
{
    public Player player;

    public void DrawSprites(RoomCamera.SpriteLeaser sLeaser, RoomCamera rCam, float timeStacker, Vector2 camPos)
    {
        On.PlayerGraphics.Chain((self, s, r, t, c) => { })(this, sLeaser, rCam, timeStacker, camPos);
    }
}

public class RoomCamera
{
    public class SpriteLeaser
    {
        public FSprite[] sprites;
    }
}

public class Player
{
    public enum BodyModeIndex
    {
        Stand,
        Crawl
    }

    public SlugcatStats slugcatStats;
    public BodyChunk mainBodyChunk;
    public BodyModeIndex bodyMode;
    public int flipDirection;
}

public class SlugcatStats
{
    public class Name
    {
        public string value;
    }

    public Name name;
}

public class BodyChunk
{
    public Vector2 vel;
}

namespace RWCustom
{
    // Only here so that the plugin's using finds the namespace.
    internal class Placeholder
    {
    }
}
