using System;
using System.IO;
using System.Reflection;
using HuntersScar;
using UnityEngine;
using Xunit;

public class HuntersScarTests
{
    private static readonly Color tint = new Color(1f, 0.5f, 0.5f, 1f);

    // The stand-ins keep static state as the game does, so the plugin starts once for the class,
    // from the test output, where the repo's atlases/ is copied.
    static HuntersScarTests()
    {
        StartPlugin();
    }

    /// <summary>
    /// OnEnable is non-public, so it is invoked by reflection as the loader would; OnModsInit must
    /// come after it, since it runs any hooks added on On.RainWorld.OnModsInit.
    /// </summary>
    private static void StartPlugin()
    {
        typeof(HuntersScarMain).GetMethod("OnEnable", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(new HuntersScarMain(), null);
        new RainWorld().OnModsInit();
    }

    private static FSprite Draw(string slugcat, float velocityX, Player.BodyModeIndex bodyMode, int flipDirection, string face)
    {
        Player player = new Player
        {
            slugcatStats = new SlugcatStats { name = new SlugcatStats.Name { value = slugcat } },
            mainBodyChunk = new BodyChunk { vel = new Vector2 { x = velocityX } },
            bodyMode = bodyMode,
            flipDirection = flipDirection
        };
        RoomCamera.SpriteLeaser sLeaser = new RoomCamera.SpriteLeaser { sprites = new FSprite[10] };
        // A null face leaves the sprite with no element, the case the last InlineData covers; the
        // tint and scaleX -1 stand for what the game's drawing may leave.
        sLeaser.sprites[9] = new FSprite { element = face == null ? null : new FAtlasElement { name = face }, color = tint, scaleX = -1f };
        new PlayerGraphics { player = player }.DrawSprites(sLeaser, new RoomCamera(), 0f, new Vector2());
        return sLeaser.sprites[9];
    }

    [Fact]
    public void ModInitLoadsTheAtlasFile()
    {
        Assert.True(Futile.atlasManager.DoesContainAtlas("ScarFace"));
        Assert.Equal("ScarFaceA8", Draw("Red", 1f, Player.BodyModeIndex.Stand, 1, "FaceA8").element.name);
    }

    [Fact]
    public void ModInitWithScarFaceAlreadyRegisteredSaysTheAtlasIsMissing()
    {
        TextWriter stdout = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        // The static constructor has already put ScarFace into the shared atlasManager, so this
        // second start finds it registered and is expected to print the missing-atlas message.
        StartPlugin();
        Console.SetOut(stdout);
        Assert.Contains("Hunter's Scar atlas not found. Please reinstall the mod!", output.ToString());
    }

    [Theory]
    // moving right, standing
    [InlineData("Red", 1f, Player.BodyModeIndex.Stand, 1, "FaceA0", "ScarFaceA0")]
    [InlineData("Red", 1f, Player.BodyModeIndex.Stand, 1, "FaceB2", "FaceB2")]
    [InlineData("Red", 1f, Player.BodyModeIndex.Stand, 1, "FaceDead", "ScarFaceDead")]
    [InlineData("Red", 1f, Player.BodyModeIndex.Stand, 1, "FaceStunned", "ScarFaceStunned")]
    // standing still
    [InlineData("Red", 0f, Player.BodyModeIndex.Stand, 1, "FaceB1", "ScarFaceB1")]
    // moving left
    [InlineData("Red", -1f, Player.BodyModeIndex.Stand, 1, "FaceA2", "ScarFaceA2")]
    [InlineData("Red", -1f, Player.BodyModeIndex.Stand, 1, "FaceA4", "FaceA4")]
    // crawling, by flipDirection
    [InlineData("Red", 0f, Player.BodyModeIndex.Crawl, 1, "FaceA5", "ScarFaceA5")]
    [InlineData("Red", 0f, Player.BodyModeIndex.Crawl, -1, "FaceA5", "FaceA5")]
    // another slugcat; a face with no element
    [InlineData("White", 1f, Player.BodyModeIndex.Stand, 1, "FaceA0", "FaceA0")]
    [InlineData("Red", 1f, Player.BodyModeIndex.Stand, 1, null, null)]
    public void ScarredFace(string slugcat, float velocityX, Player.BodyModeIndex bodyMode, int flipDirection, string face, string expected)
    {
        FSprite sprite = Draw(slugcat, velocityX, bodyMode, flipDirection, face);
        // "FaceA0" expecting "ScarFaceA0" counts as swapped and must end white with scaleX 1,
        // while "FaceB2" staying "FaceB2", or a null face, must keep the tint and scaleX -1.
        bool swapped = expected != face;
        Assert.Equal(expected, sprite.element?.name);
        Assert.Equal(swapped ? Color.white : tint, sprite.color);
        Assert.Equal(swapped ? 1f : -1f, sprite.scaleX);
    }
}
