/*
 * Builds a flat fan-shaped mesh in the XZ plane, opening along +Z from the origin, for the sector
 * aiming marker. angle is measured from the Z axis to each edge, so 30 gives a 60-degree spread.
 * Up to 45 degrees it is one triangle. Above that, two side triangles extend to x = ±radius. UVs
 * map x from -radius..radius onto 0..1 with the apex at (0.5, 0.5). A separate static helper
 * computes per-vertex tangents for any mesh from its positions, UVs and normals.
 */
using UnityEngine;

public class UI_SkillCast_Sector: MonoBehaviour
{
	
    public void Build_Secotr(float i_fRadius, float i_fAngle)
    {
        MeshFilter filter = GetComponent<MeshFilter>();

        // ̽ ý Ѵ.
        filter.mesh.Clear();

        Mesh msh = new Mesh();

        // üϰ簢
        if (i_fAngle <= 45.0f)
        {
            // For example, 30 degrees gives tan ≈ 0.577, so with radius 2 the far corners sit at x
            // = ±1.155, z = 2.
            float tangent = Mathf.Tan(i_fAngle * Mathf.Deg2Rad);
            msh.vertices = new Vector3[]{new Vector3(0, 0, 0),
										 new Vector3(-i_fRadius * tangent, 0, i_fRadius),
										 new Vector3(i_fRadius * tangent, 0, i_fRadius)};
            // UV x scales by the same tangent, so the texture is cut at the same edge angle as the
            // geometry.
            msh.uv = new Vector2[]{new Vector2(0.5f, 0.5f),
								   new Vector2(0.5f - (0.5f * tangent), 1),
								   new Vector2(0.5f + (0.5f * tangent), 1)};
            msh.triangles = new int[]{0, 1, 2};
        }
        else
        {
            // The side corners sit at x = ±radius, lowered to z = radius*tan(90 - angle). For 60
            // degrees that is about 0.577*radius.
            float tangent = Mathf.Tan((90.0f - i_fAngle) * Mathf.Deg2Rad);
            msh.vertices = new Vector3[]{new Vector3(0, 0, 0),
										 new Vector3(-i_fRadius, 0, i_fRadius),
										 new Vector3(i_fRadius, 0, i_fRadius),
										 new Vector3(-i_fRadius, 0, i_fRadius * tangent),
										 new Vector3(i_fRadius, 0, i_fRadius * tangent)};
            msh.uv = new Vector2[]{new Vector2(0.5f, 0.5f),
								   new Vector2(0, 1),
								   new Vector2(1, 1),
								   new Vector2(0, 0.5f + (0.5f * tangent)),
								   new Vector2(1, 0.5f + (0.5f * tangent))};
            // Three triangles from the apex: the far edge, then the left and right side pieces.
            msh.triangles = new int[]{0, 1, 2, 0, 3, 1, 0, 2, 4};
        }	

        msh.RecalculateNormals();
        msh.RecalculateBounds();

        filter.mesh = msh;
    }

    /// <summary>
    /// For each triangle, derives the directions in which U and V increase from edge vectors and UV
    /// deltas, and adds them to all three vertices. Each vertex's sum is then orthonormalized
    /// against its normal. w stores handedness as ±1. normals and uv must have one entry per
    /// vertex. A triangle with zero UV area makes div zero, and float division then spreads
    /// Infinity or NaN into its vertices.
    /// </summary>
    public static void calculateMeshTangents(Mesh mesh)
    {

        //speed up math by copying the mesh arrays

        int[] triangles = mesh.triangles;
        Vector3[] vertices = mesh.vertices;
        Vector2[] uv = mesh.uv;
        Vector3[] normals = mesh.normals;

        //variable definitions

        int triangleCount = triangles.Length;
        int vertexCount = vertices.Length;

        Vector3[] tan1 = new Vector3[vertexCount];
        Vector3[] tan2 = new Vector3[vertexCount];

        Vector4[] tangents = new Vector4[vertexCount];



        // Steps one triangle (three indices) at a time.
        for (long triangleIndex = 0; triangleIndex < triangleCount; triangleIndex += 3)
        {
            long i1 = triangles[triangleIndex + 0];
            long i2 = triangles[triangleIndex + 1];
            long i3 = triangles[triangleIndex + 2];

           

            Vector3 v1 = vertices[i1];
            Vector3 v2 = vertices[i2];
            Vector3 v3 = vertices[i3];

            Vector2 w1 = uv[i1];
            Vector2 w2 = uv[i2];
            Vector2 w3 = uv[i3];

            float x1 = v2.x - v1.x;
            float x2 = v3.x - v1.x;
            float y1 = v2.y - v1.y;
            float y2 = v3.y - v1.y;
            float z1 = v2.z - v1.z;
            float z2 = v3.z - v1.z;

            float s1 = w2.x - w1.x;
            float s2 = w3.x - w1.x;
            float t1 = w2.y - w1.y;
            float t2 = w3.y - w1.y;

            float div = s1 * t2 - s2 * t1;
            float r = 1.0f / div;

            Vector3 sdir = new Vector3((t2 * x1 - t1 * x2) * r, (t2 * y1 - t1 * y2) * r, (t2 * z1 - t1 * z2) * r);
            Vector3 tdir = new Vector3((s1 * x2 - s2 * x1) * r, (s1 * y2 - s2 * y1) * r, (s1 * z2 - s2 * z1) * r);



            // Vertices shared by several triangles add up every neighbour's direction, which
            // averages the tangent across them.
            tan1[i1] += sdir;
            tan1[i2] += sdir;

            tan1[i3] += sdir;



            tan2[i1] += tdir;

            tan2[i2] += tdir;

            tan2[i3] += tdir;
        }

       

        for (long vertexIndex = 0; vertexIndex < vertexCount; vertexIndex++)
        {
            Vector3 n = normals[vertexIndex];
            Vector3 t = tan1[vertexIndex];

            //Gram-Schmidt orthogonalize


            Vector3.OrthoNormalize(ref n, ref t);

            // xyz is the U direction made perpendicular to the normal.
            tangents[vertexIndex].x = t.x;

            tangents[vertexIndex].y = t.y;

            tangents[vertexIndex].z = t.z;

            //Objectspace normal mappingÎ w ʿ.

            tangents[vertexIndex].w = (Vector3.Dot(Vector3.Cross(n, t), tan2[vertexIndex]) < 0.0f) ? -1.0f : 1.0f;
        }



        // The computed tangents are written back onto the mesh in one assignment.
        mesh.tangents = tangents;
    }
}
