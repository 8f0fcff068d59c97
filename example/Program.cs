// The host's part, as the game and BepInEx would do it: load the plugin, start the mods, draw.
// Usage: slugcatName velocityX bodyMode flipDirection face...
using System;
using System.Globalization;
using System.Reflection;
using BepInEx;
using HuntersScar;
using UnityEngine;

HuntersScarMain plugin = new HuntersScarMain();
BepInPlugin info = typeof(HuntersScarMain).GetCustomAttribute<BepInPlugin>();
Console.WriteLine($"{info.Name} {info.Version}");
typeof(HuntersScarMain).GetMethod("OnEnable", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(plugin, null);
new RainWorld().OnModsInit();

Player player = new Player
{
    slugcatStats = new SlugcatStats { name = new SlugcatStats.Name { value = args[0] } },
    mainBodyChunk = new BodyChunk { vel = new Vector2 { x = float.Parse(args[1], CultureInfo.InvariantCulture) } },
    bodyMode = Enum.Parse<Player.BodyModeIndex>(args[2]),
    flipDirection = int.Parse(args[3], CultureInfo.InvariantCulture)
};
PlayerGraphics graphics = new PlayerGraphics { player = player };
foreach (string face in args[4..])
{
    // Sprite 9 is the face, tinted and mirrored as the game's own drawing can leave it.
    RoomCamera.SpriteLeaser sLeaser = new RoomCamera.SpriteLeaser { sprites = new FSprite[10] };
    sLeaser.sprites[9] = new FSprite { element = new FAtlasElement { name = face }, color = new Color(1f, 0.5f, 0.5f, 1f), scaleX = -1f };
    graphics.DrawSprites(sLeaser, new RoomCamera(), 0f, new Vector2());
    FSprite sprite = sLeaser.sprites[9];
    Console.WriteLine($"{face}: {sprite.element.name}, {sprite.color}, scaleX {sprite.scaleX}");
}
