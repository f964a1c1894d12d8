/*
 * Holds one material's mesh group: texture, vertex and triangle arrays, bone-weighted vertices and
 * the GPU buffers built from them. initAll prepares the group by copying bone vertices into the
 * plain vertex array, creating any missing buffers, loading the texture and resetting both
 * material colours. update skins vertices on the CPU by blending four weighted bone transforms and
 * can upload the result. draw renders from the skinned buffer, the plain buffer or the raw arrays,
 * depending on the graphics flags.
 */
using Microsoft.Xna.Framework.Graphics;
using ALLETIX;
using Microsoft.Xna.Framework.Content;

namespace XyObjectSpace
{
    /// <summary>
    /// This is a struct, so copying it copies the buffer and array references. A buffer created on
    /// a copy does not appear in the original.
    /// </summary>
    public struct XyMtrlGroup
    {
        public string textureName;
        public Texture2D texture;
        public Texture2D texture2;
        public float shininess;

        public int nbrVerts;
        public int nbrTris;

        public VertexBuffer vBuffer;
        public VertexBuffer vBufferSkinned;

        public IndexBuffer iBuffer;
        
        public XyVertex[] vertexArray;
        public XyTri[] triArray;
        public short[] indexList;

        public XyBoneVertex[] boneVertexArray;
        public int[] boneWeightCounts;

        public XyBBX bbx;

        public Microsoft.Xna.Framework.Vector4 MtrlColor1;
        public Microsoft.Xna.Framework.Vector4 MtrlColor2;
    
        public void initAll(GraphicsDevice device, ContentManager content)
        {
            // The order matters: vertexArray must be filled before initBuffers uploads it.
            // initBuffers also needs indexList and boneVertexArray to be set.
            copyBoneVerts();
            initBuffers(device);
            loadTexture(device,content);

            
            // Vector4(1.0f) sets all four components to 1, which is opaque white.
            MtrlColor1 = new Microsoft.Xna.Framework.Vector4(1.0f);
            MtrlColor2 = new Microsoft.Xna.Framework.Vector4(1.0f);         
        }

        public void copyIndexList()
        {

            // Three indices per triangle, so 2 triangles give 6 entries. They are stored as 16-bit
            // values to match the SixteenBits index buffer.
            indexList = new short[triArray.Length * 3];
            int j = 0;
            for (int i = 0; i < triArray.Length; i++)
            {
                indexList[j] = (short)triArray[i].v1;
                indexList[j + 1] = (short)triArray[i].v2;
                indexList[j + 2] = (short)triArray[i].v3;
                j += 3;
            }
        }

        public void copyBoneVerts()
        {
            // Without bone vertices, vertexArray is left as it is. Otherwise it is allocated with
            // nbrVerts entries if missing and filled from the bone vertices in order.
            if (boneVertexArray != null)
            {
                if (vertexArray == null)
                {
                    vertexArray = new XyVertex[nbrVerts];
                }
                for (int i = 0; i < boneVertexArray.Length; i++)
                {
                    vertexArray[i] = boneVertexArray[i].vertex;
                }
            }
        } 

        public void initBuffers(GraphicsDevice device)
        {
            // Each buffer is created and filled only while null, so calling this again does not
            // re-upload changed data.
            if (vBuffer == null)
            {
                vBuffer = new VertexBuffer(device, VertexPositionNormalTexture.VertexDeclaration, vertexArray.Length, BufferUsage.WriteOnly);
                vBuffer.SetData(vertexArray);
            }

            if (vBufferSkinned == null)
            {
                // The skinned buffer uploads the raw bone vertices with the engine's PNUVBW
                // declaration instead of the plain position-normal-texture layout.
                vBufferSkinned = new VertexBuffer(device, Alletix.Instance.graphics.PNUVBW_VertexDeclaration, boneVertexArray.Length, BufferUsage.WriteOnly);
                vBufferSkinned.SetData(boneVertexArray);
            }

            if (iBuffer == null)
            {
                iBuffer = new IndexBuffer(device, IndexElementSize.SixteenBits, indexList.Length, BufferUsage.WriteOnly);
                iBuffer.SetData(indexList);
            }
        }

        public void loadTexture(GraphicsDevice device, ContentManager content)
        {                    
            if (textureName != null)
            {
                texture = content.Load<Texture2D>(textureName);
            }          
        }
        

        public void update(XyBone[] bones)
        {
            // j walks vertexArray in step with the foreach over boneVertexArray.
            int j = 0;
            foreach (XyBoneVertex bonevert in boneVertexArray)
            {
                float b1 = bonevert.b1;
                float b2 = bonevert.b2;
                float b3 = bonevert.b3;
                float b4 = bonevert.b4;

                float w1 = bonevert.w1;
                float w2 = bonevert.w2;
                float w3 = bonevert.w3;
                float w4 = bonevert.w4;

                // Bone indices are stored as floats and truncated to int. Each vertex sums four
                // bone transforms times their weights, so weights 0.75, 0.25, 0, 0 give 75% of
                // bone b1's result plus 25% of b2's. Zero-weight slots are still evaluated, so
                // they must index a valid bone.
                vertexArray[j].point = bones[(int)b1].combinedMatrix.Transform(bonevert.vertex.point) * w1;
                vertexArray[j].normal = bones[(int)b1].combinedMatrix.Rotate(bonevert.vertex.normal) * w1;

                vertexArray[j].point += bones[(int)b2].combinedMatrix.Transform(bonevert.vertex.point) * w2; 
                vertexArray[j].normal += bones[(int)b2].combinedMatrix.Rotate(bonevert.vertex.normal) * w2;

                vertexArray[j].point += bones[(int)b3].combinedMatrix.Transform(bonevert.vertex.point) * w3; 
                vertexArray[j].normal += bones[(int)b3].combinedMatrix.Rotate(bonevert.vertex.normal) * w3;

                vertexArray[j].point += bones[(int)b4].combinedMatrix.Transform(bonevert.vertex.point) * w4; 
                vertexArray[j].normal += bones[(int)b4].combinedMatrix.Rotate(bonevert.vertex.normal) * w4;
                j++;
            }

            Alletix.Instance.diagnostics.nbrBoneVertTransforms += boneVertexArray.Length;

            // The skinned result is uploaded only when vBuffer exists and vertex buffers are
            // enabled. The array path in draw reads vertexArray directly.
            if (vBuffer != null && Alletix.Instance.graphics.useVBuffers)
            {
                vBuffer.SetData(vertexArray);
            }           
        }


        public void draw()
        {
 
            if (Alletix.Instance.graphics.useVBuffers)
            {
                // With vertex skinning on, the unskinned bone vertices are drawn, so nothing
                // update computes is used on this path.
                if (Alletix.Instance.graphics.useVertexSkinning)
                {
                    Alletix.Instance.device.SetVertexBuffer(vBufferSkinned);
                    Alletix.Instance.device.Indices = iBuffer;
                    Alletix.Instance.device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, nbrVerts, 0, nbrTris);
                }
                else
                {
                    Alletix.Instance.device.SetVertexBuffer(vBuffer);
                    Alletix.Instance.device.Indices = iBuffer;
                    Alletix.Instance.device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, nbrVerts, 0, nbrTris);
                }
            }
            else
            {
                // Without vertex buffers, vertexArray and indexList are sent on every draw call
                // with the plain declaration.
                Alletix.Instance.device.DrawUserIndexedPrimitives<XyVertex>(PrimitiveType.TriangleList, vertexArray, 0, nbrVerts, indexList, 0, nbrTris, VertexPositionNormalTexture.VertexDeclaration);
            }
        }
    }
}
