/*
 * Plain per-channel color offsets and multipliers; every field, multipliers included, starts at
 * zero.
 */
namespace Com.Norbenia.Geom {
	public class ColorTransform{
		public float AlphaOffset;
		public float RedOffset;
		public float GreenOffset;
		public float BlueOffset;
		public float AlphaMultiplier;
		public float RedMultiplier;
		public float GreenMultiplier;
		public float BlueMultiplier;
	}
}
