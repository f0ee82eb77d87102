/*
 * Decodes image bytes into a Texture2D for native ad templates, throwing InvalidOperationException
 * if the bytes can't be loaded.
 */
using System;
using UnityEngine;
namespace GoogleMobileAds.Common
{
    internal class Utils
    {
        public Utils()
        {
        }
        public static Texture2D GetTexture2DFromByteArray(Byte[] img)
        {
            // LoadImage resizes the texture to the decoded image, so the 1x1 size only lasts until
            // it succeeds.
            Texture2D texture2D = new Texture2D(1, 1);
            if (!texture2D.LoadImage(img))
            {
                throw new InvalidOperationException(
                    @"Could not load custom native template
                        image asset as texture");
            }
            return texture2D;
        }
    }
}
