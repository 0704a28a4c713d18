/*
 * Mutable 2D point whose constructor defaults to the origin (0, 0).
 */
namespace Com.Norbenia.Geom {
	public class Point {
		public float X;
		public float Y;
		public Point(float x=0, float y=0) {
			this.X=x;
			this.Y=y;
		}
	}
}
