/*
 * Combinable media kinds; ImageAndVideo sets all three bits, value 7.
 */
using System;

namespace SnagitCommonDotNet.Outputs
{
  [Flags]
  public enum DocumentShareType
  {
    Image = 1,
    Video = 2,
    AnimatedImage = 4,
    ImageAndVideo = Image | Video | AnimatedImage
  }
}
