/*
 * Turns text into a black-and-white Texture2D: ZXing's QRCodeWriter encodes it into a BitMatrix,
 * and each cell is copied to one texture pixel, with rows flipped because the two run in opposite
 * directions.
 */
using System.Collections.Generic;
using UnityEngine;
using ZXing;
using ZXing.Common;
using ZXing.QrCode;

namespace FensaBex.Common
{
    /// <summary>
    /// 二维码生成（ZXing）
    /// </summary>
    public static class QrCodeHelper
    {
        /// <summary>
        /// 把文字生成黑白二维码贴图。尺寸小于二维码本身所需时，贴图按所需尺寸放大
        /// </summary>
        public static Texture2D GenerateQRCode(string text, int width, int height)
        {
            // UTF-8 lets non-ASCII text such as Chinese encode correctly, and MARGIN 1 keeps a
            // one-module border instead of the writer's wider default.
            var hints = new Dictionary<EncodeHintType, object>
            {
                { EncodeHintType.CHARACTER_SET, "UTF-8" },
                { EncodeHintType.MARGIN, 1 }
            };
            BitMatrix matrix = new QRCodeWriter().encode(text, BarcodeFormat.QR_CODE, width, height, hints);

            // The texture takes the matrix's size rather than width and height, so it can come out
            // larger than asked.
            var texture = new Texture2D(matrix.Width, matrix.Height, TextureFormat.RGBA32, false);
            // Point filtering keeps module edges sharp when the small texture is scaled up on
            // screen.
            texture.filterMode = FilterMode.Point;
            for (int y = 0; y < matrix.Height; y++)
            {
                for (int x = 0; x < matrix.Width; x++)
                {
                    // BitMatrix rows run top-down, texture rows bottom-up.
                    texture.SetPixel(x, matrix.Height - 1 - y, matrix[x, y] ? Color.black : Color.white);
                }
            }
            // Apply uploads the SetPixel changes; without it the texture would not show the code.
            texture.Apply();
            return texture;
        }
    }
}
