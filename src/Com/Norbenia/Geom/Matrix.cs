/*
 * Wraps a 3x3 Com.Norbenia.Utils.Matrix as a 2D affine transform and exposes its six coefficients
 * as float properties that read and write the wrapped cells. Invert and StrassenMultiple assign
 * their result back to the matrix field.
 */
using Com.Norbenia.Utils;

namespace Com.Norbenia.Geom {
	public class Matrix{

		public Com.Norbenia.Utils.Matrix matrix;
		public Matrix(float a=1,float b=0,float c=0,float d=1,float tx=0,float ty=0) {
			this.matrix = new Com.Norbenia.Utils.Matrix(3,3);
			// Cells are indexed mat[column,row]: a, c and tx fill row 0, b, d and ty fill row 1,
			// and row 2 stays 0, 0, 1.
			matrix.mat[0,0] =a;
			matrix.mat[1,0] =c;
			matrix.mat[2,0] =tx;
			matrix.mat[0,1] =b;
			matrix.mat[1,1] =d;
			matrix.mat[2,1] =ty;
			matrix.mat[0,2] =0;
			matrix.mat[1,2] =0;
			matrix.mat[2,2] =1;
		}
		public float A {
			get{ return (float)matrix.mat[0,0]; }
			set{ matrix.mat[0,0] = value; }
		}
		public float B{
			get{ return (float)matrix.mat[0,1]; }
			set{ matrix.mat[0,1] = value; }
		}
		public float C{
			get{ return (float)matrix.mat[1,0]; }
			set{ matrix.mat[1,0] = value; }
		}
		public float D{
			get{ return (float)matrix.mat[1,1]; }
			set{ matrix.mat[1,1] = value; }
		}
		public float Tx{
			get{ return (float)matrix.mat[2,0]; }
			set{ matrix.mat[2,0] = value; }
		}
		public float Ty{
			get{ return (float)matrix.mat[2,1]; }
			set{ matrix.mat[2,1] = value; }
		}
		public void Invert() {
			matrix = matrix.Invert();		
		}
		public void StrassenMultiple(Matrix m) {
			// This matrix is the left operand, so the stored result is this times m.
			matrix = matrix * m.matrix;		
		}
	}
}
