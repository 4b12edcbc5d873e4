/*
 * Holds one load's identification, packed ARGB color, three dimensions, three rotation angles and
 * a position.
 */
using System.ComponentModel;
using System.Numerics;
namespace Ralsafen.WebApi.Common
{
    public class LoadInfo
    {
        /// <summary>
        /// DefaultValue attributes are metadata only; a new instance still starts with null or
        /// zero.
        /// </summary>
        [DefaultValue("")]
        public string Identification { get; set; }
        [DefaultValue(-8355712)]
        public int ColorArgb { get; set; }
        [DefaultValue(0.5f)]
        public float Length { get; set; }
        [DefaultValue(0.5f)]
        public float Height { get; set; }
        [DefaultValue(0.5f)]
        public float Width { get; set; }
        public float Yaw { get; set; }
        public float Pitch { get; set; }
        public float Roll { get; set; }
        public Vector3 Position { get; set; }
    }
}
