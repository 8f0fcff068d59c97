/*
 * Swaps the player's face sprite for scarred versions from a custom atlas. Mod initialization
 * loads the atlas into a shared field once. After the game draws a player, the face sprite at
 * index 9 of a "Red" slugcat is replaced by the atlas element named "Scar" plus the current face
 * element's name. Which faces are swapped depends on horizontal velocity, body mode, flip
 * direction and the name's last digit. A null atlas turns off all swapping.
 */
using System;
using System.Security.Permissions;
using BepInEx;
using UnityEngine;
using RWCustom;

namespace HuntersScar
{
    [BepInPlugin("dradeDex.hunterscar", "HuntersScar", "1.0.0")]
    public class HuntersScarMain : BaseUnityPlugin
    {
        /// <summary>
        /// Set by the init hook and read on every draw; it stays null until a load succeeds.
        /// </summary>
        private FAtlas atlas;

        /// <summary>
        /// Registers both hooks at once. The draw hook does nothing until the init hook has filled
        /// the atlas field.
        /// </summary>
        void OnEnable()
        {
            On.RainWorld.OnModsInit += OnModsInit;
            On.PlayerGraphics.DrawSprites += PlayerGraphics_DrawSprites;
        }

        private void OnModsInit(On.RainWorld.orig_OnModsInit orig, RainWorld self)
        {
            // Runs the game's own initialization before the atlas is loaded.
            orig(self);
            Debug.Log("Hunter says OWWW from OnModsInit!");

            // If an atlas named ScarFace is already registered, the load is skipped and the field
            // keeps its current value. On a first call that value is null, so the check below
            // logs.
            if (!Futile.atlasManager.DoesContainAtlas("ScarFace"))
            {
                atlas = Futile.atlasManager.LoadAtlas("atlases/ScarFace");
            }

            if (atlas == null)
            {
                Debug.Log("Hunter's Scar atlas not found. Please reinstall the mod!");
            }
        }

        private void PlayerGraphics_DrawSprites(On.PlayerGraphics.orig_DrawSprites orig, PlayerGraphics self, RoomCamera.SpriteLeaser sLeaser, RoomCamera rCam, float timeStacker, Vector2 camPos)
        {
            // The original draw runs first, so the face element is already chosen and this hook
            // only overrides it.
            orig(self, sLeaser, rCam, timeStacker, camPos);

            if (atlas == null)
            {
                return; // exit if atlas is missing
            }

            // Sprite 9 is treated as the face. A missing sprite or element gives null, which skips
            // all swapping.
            string facename = sLeaser.sprites[9]?.element?.name;

            if (self.player.slugcatStats.name.value == "Red" && facename != null)
            {
                // && binds tighter than ||, so this holds when not crawling and x velocity is zero
                // or positive. For example, vel.x of 0.5 while standing enters this block, while
                // -0.2 does not.
                if (self.player.mainBodyChunk.vel.x > 0f && self.player.bodyMode != Player.BodyModeIndex.Crawl || self.player.mainBodyChunk.vel.x == 0f && self.player.bodyMode != Player.BodyModeIndex.Crawl)
                {
                    // REPLACE "FaceA#" SPRITES WITH THE SCARRED VERSION
                    if (facename.StartsWith("FaceA"))
                    {
                        // For example, FaceA1 looks up ScarFaceA1. Names ending in 2, 3, 5, 6 or 7
                        // keep the normal face.
                        if (atlas._elementsByName.TryGetValue("Scar" + facename, out FAtlasElement element) && !facename.EndsWith("2") && !facename.EndsWith("3") && !facename.EndsWith("5") && !facename.EndsWith("6") && !facename.EndsWith("7"))
                        {
                            sLeaser.sprites[9].element = element;
                            // A scaleX of 1 draws the element unmirrored, whatever scale the
                            // original draw set.
                            sLeaser.sprites[9].color = Color.white;
                            sLeaser.sprites[9].scaleX = 1f;
                        }
                    }

                    // REPLACE "FaceB#" SPRITES WITH THE SCARRED VERSION
                    if (facename.StartsWith("FaceB"))
                    {
                        if (atlas._elementsByName.TryGetValue("Scar" + facename, out FAtlasElement element) && !facename.EndsWith("2") && !facename.EndsWith("3") && !facename.EndsWith("5") && !facename.EndsWith("6") && !facename.EndsWith("7"))
                        {
                            sLeaser.sprites[9].element = element;
                            sLeaser.sprites[9].color = Color.white;
                            sLeaser.sprites[9].scaleX = 1f;
                        }
                    }

                    // REPLACE DEAD FACE!
                    if (facename.StartsWith("FaceDead"))
                    {
                        // Dead faces have no suffix filter and are swapped whenever a matching
                        // Scar element exists.
                        if (atlas._elementsByName.TryGetValue("Scar" + facename, out FAtlasElement element))
                        {
                            sLeaser.sprites[9].element = element;
                            sLeaser.sprites[9].color = Color.white;
                            sLeaser.sprites[9].scaleX = 1f;
                        }
                    }

                    // STUNNED FACE!
                    if (facename.StartsWith("FaceStunned"))
                    {
                        if (atlas._elementsByName.TryGetValue("Scar" + facename, out FAtlasElement element))
                        {
                            sLeaser.sprites[9].element = element;
                            sLeaser.sprites[9].color = Color.white;
                            sLeaser.sprites[9].scaleX = 1f;
                        }
                    }
                }

                // LEFT DIRECTION
                if (self.player.mainBodyChunk.vel.x < 0f)
                {
                    // Leftward motion is checked whatever the body mode, and only names ending in
                    // 4 are excluded. facename is never re-read, so every block tests the face the
                    // game drew.
                    if (facename.StartsWith("FaceA"))
                    {
                        if (atlas._elementsByName.TryGetValue("Scar" + facename, out FAtlasElement element) && !facename.EndsWith("4"))
                        {
                            sLeaser.sprites[9].element = element;
                            sLeaser.sprites[9].color = Color.white;
                            sLeaser.sprites[9].scaleX = 1f;
                        }
                    }
                    if (facename.StartsWith("FaceB"))
                    {
                        if (atlas._elementsByName.TryGetValue("Scar" + facename, out FAtlasElement element) && !facename.EndsWith("4"))
                        {
                            sLeaser.sprites[9].element = element;
                            sLeaser.sprites[9].color = Color.white;
                            sLeaser.sprites[9].scaleX = 1f;
                        }
                    }
                }

                // CRAWL
                if (self.player.bodyMode == Player.BodyModeIndex.Crawl)
                {
                    // This block runs last, so while crawling with a positive flipDirection it
                    // overrides any earlier swap. Otherwise, anything set by the left-direction
                    // block stays in place.
                    if (facename.StartsWith("FaceA"))
                    {
                        if (atlas._elementsByName.TryGetValue("Scar" + facename, out FAtlasElement element) && self.player.flipDirection > 0)
                        {
                            sLeaser.sprites[9].element = element;
                            sLeaser.sprites[9].color = Color.white;
                            sLeaser.sprites[9].scaleX = 1f;
                        }
                    }

                    if (facename.StartsWith("FaceB"))
                    {
                        if (atlas._elementsByName.TryGetValue("Scar" + facename, out FAtlasElement element) && self.player.flipDirection > 0)
                        {
                            sLeaser.sprites[9].element = element;
                            sLeaser.sprites[9].color = Color.white;
                            sLeaser.sprites[9].scaleX = 1f;
                        }
                    }
                }
            }
        }
    }
}
