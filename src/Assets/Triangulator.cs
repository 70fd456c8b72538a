/*
 * Splits a simple 2D polygon into triangles by ear clipping and returns vertex indices in groups
 * of three. The vertex order is first made counter-clockwise using the signed area, and ears are
 * then cut one by one. At the end the whole list is reversed when the first triangle's normal does
 * not point toward the camera position.
 */
using UnityEngine;
using System.Collections.Generic;


public class Triangulator
{

	// Camera Position
	private Vector3 m_cameraPosition;

	private List<Vector2> m_points = new List<Vector2>();

	public Triangulator (Vector2[] points, Vector3 cameraPosition)
	{
		m_points = new List<Vector2>(points);
		m_cameraPosition = cameraPosition;
	}

	public int[] Triangulate ()
	{
		// Triangle list
		List<int> trianglePair = new List<int>();

		// Vertex Num
		int n = m_points.Count;

		// return Empty Array When N < 3
		if (n < 3) {
			return trianglePair.ToArray();
		}

		// Vertex Index Array
		int[] V = new int[n]; // Empty Array
		// A unit square (0,0),(1,0),(1,1),(0,1) gives Area 1, so V keeps the order 0..3; a
		// clockwise list gets its indices reversed, so the clipping always walks
		// counter-clockwise.
		if(Area() > 0){
			// Line Roop, When Positive
			for (int v = 0; v < n; v++){
				V[v] = v;
			}
		}else{
			// Line Roop, When Negative
			for(int v = 0; v < n; v++){
				V[v] = (n - 1) - v;
			}
		}
		
		int nv = n;
		// count limits the attempts made without finding an ear; it resets after every cut, and
		// running out, for example on a self-crossing outline, ends the loop with a partial
		// result.
		int count = 2 * nv;
		
		int triangleCount = 0;
		for (int v = nv - 1; nv > 2;) {
			if ((count--) <= 0) {
				break;
			}
			
			int u = v;
			if (nv <= u) {
				u = 0;
			}
			v = u + 1;
			if (nv <= v) {
				v = 0;
			}
			int w = v + 1;
			if (nv <= w) {
				w = 0;
			}
			
			if (Snip(u, v, w, nv, V)) {
				int a = V[u];
				int b = V[v];
				int c = V[w];
				
				trianglePair.Add(a);
				trianglePair.Add(b);
				trianglePair.Add(c);
				
				triangleCount += 1;
				
				// Cutting ear tip v shifts the later entries of V left by one, so the remaining
				// polygon stays contiguous in V[0..nv-1].
				int s = v;
				for(int t = v + 1; t < nv; t++){
					V[s] = V[t];
					s += 1;
				}
				
				nv -= 1;
				
				count = 2 * nv;
			}
		}

		// return Empty Array When No Triangle
		if (trianglePair.Count < 3) {
			return trianglePair.ToArray();
		}

		bool isReverse = true;

		// 1st Triangle
		int a0 = trianglePair[0];
		int b0 = trianglePair[1];
		int c0 = trianglePair[2];
		Vector3 vec0_0 = new Vector3(m_points[a0].x, m_points[a0].y, 0.0f);
		Vector3 vec0_1 = new Vector3(m_points[b0].x, m_points[b0].y, 0.0f);
		Vector3 vec0_2 = new Vector3(m_points[c0].x, m_points[c0].y, 0.0f);

		Vector3 vecForc = vec0_1 - vec0_0;
		Vector3 vecForb = vec0_2 - vec0_1;

		// Vertex Pairs of Triangle Cross Product
		Vector3 crossProduct = Vector3.Cross (vecForc, vecForb);
		// Vertex Pairs of Triangle Cross Product <-> dot Camera position (CamPos x CrossProduct)
		float dot = Vector3.Dot (m_cameraPosition, crossProduct);

		// The triangle lies in z = 0, so the cross product points along z and the sign of the dot
		// product follows the camera's z; reversing the flat list flips every triangle's winding.
		if(dot > 0){
			isReverse = false;
		}

		if(isReverse){
			trianglePair.Reverse();
		}

		return trianglePair.ToArray();
	}

	// Is the Clockwise or Not Judgement Method
	private float Area (){
		int n = m_points.Count;
		float A = 0.0f;
		int p;
		int q;
		for (p = n - 1, q = 0; q < n; p = q++){
			Vector2 pval = m_points[p];
			Vector2 qval = m_points[q];
			A += pval.x * qval.y - qval.x * pval.y;
		}
		return A * 0.5f;
	}

	private bool Snip (int u, int v, int w, int n, int[] V){
		int p;
		Vector2 A = m_points[V[u]];
		Vector2 B = m_points[V[v]];
		Vector2 C = m_points[V[w]];
		
		// A non-positive cross product means a reflex or degenerate corner, which cannot be an
		// ear.
		if (float.Epsilon > (B.x - A.x)*(C.y - A.y)-(B.y - A.y)*(C.x - A.x)) {
			return false;
		}
		
		for (p = 0; p < n; p++) {
			if ((p == u) || (p == v) || (p == w)){
				continue;
			}
			Vector2 P = m_points[V[p]];
			if (InsideTriangle(A, B, C, P)) {
				return false;
			}
		}
		return true;
	}
	
	// Whether P is Inside the Triangle ABC
	private bool InsideTriangle (Vector2 A, Vector2 B, Vector2 C, Vector2 P){
		float ax;
		float ay;
		float bx;
		float by;
		float cx;
		float cy;
		float apx;
		float apy;
		float bpx;
		float bpy;
		float cpx;
		float cpy;
		float cCROSSap;
		float bCROSScp;
		float aCROSSbp;
		
		ax = C.x - B.x;
		ay = C.y - B.y;
		bx = A.x - C.x;
		by = A.y - C.y;
		cx = B.x - A.x;
		cy = B.y - A.y;
		apx = P.x - A.x;
		apy = P.y - A.y;
		bpx = P.x - B.x;
		bpy = P.y - B.y;
		cpx = P.x - C.x;
		cpy = P.y - C.y;
		
		aCROSSbp = ax * bpy - ay * bpx;
		cCROSSap = cx * apy - cy * apx;
		bCROSScp = bx * cpy - by * cpx;
		
		// Using >= counts points on an edge as inside, so such a vertex also rejects the ear.
		return ((aCROSSbp >= 0.0f) && (bCROSScp >= 0.0f) && (cCROSSap >= 0.0f));
	}
	

	
}
