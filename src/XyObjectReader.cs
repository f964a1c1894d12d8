/*
 * Loads skinned and static meshes and bone animation into XyObject instances. The source is either
 * a whitespace-separated text file or a binary copy stored at the same path with "V2" appended.
 * The text path reads the whole file into fileString and moves one shared cursor, curPos:
 * SkipPastString finds a label, SkipNextString steps over a token, and ReadStringNumeric parses
 * the next number, which ends at a space. The binary path reads the file into a byte array and
 * moves the same curPos through fixed-size fields, skipping each label by its byte width.
 * LoadAnimFile and LoadSkinnedGeoFile try the V2 reader first and fall back to text, and the V2
 * writers must emit exactly the layout the V2 readers expect. Because the text and the cursor are
 * instance fields, one load must finish before another starts on the same reader.
 */
using System;
using System.IO;
using System.Text;

public class XyObjectReader
{


	/// <summary>
	/// Full text of the file being parsed. Every text-path helper indexes into it with curPos, and
	/// each text load replaces it.
	/// </summary>
	private string fileString = "";
    /// <summary>
    /// Character copy of fileString, made by LoadAnimFile.
    /// </summary>
    private char[] cArray;
    /// <summary>
    /// Length of the token that SkipNextString last stepped over, counted from where its scan
    /// began.
    /// </summary>
    private int prevStrLen;
    /// <summary>
    /// Length of the last number token that ReadStringNumeric parsed.
    /// </summary>
    private int curStrLen;
    /// <summary>
    /// Shared cursor. In text loads it is an index into fileString. In V2 loads it is a byte offset
    /// into the loaded array, passed by ref to the byte readers, which advance it. Every helper
    /// reads and moves it, so the order of calls decides what is read next.
    /// </summary>
    private int curPos;
    private char[] tempCArray = new char[100];
    /// <summary>
    /// Window of at most 40 characters, copied from curPos, that ReadStringNumeric searches for the
    /// end of a number.
    /// </summary>
    private string tempStr;
    private System.CharEnumerator enumerator;


    public XyObjectReader()
	{

        

	}


    /// <summary>
    /// Moves curPos forward to the first character that is not a space, newline, carriage return or
    /// tab. curPos is assigned only when such a character is found, so if the rest of the text is
    /// all whitespace it stays put.
    /// </summary>
    void EatWhite()
    {
        for (int r = curPos; r < fileString.Length; r++)
        {
            if (fileString[r] != ' ' && fileString[r] != '\n' &&
                fileString[r] != '\r' && fileString[r] != '\t')
            {
                curPos = r;
                break;
            }
        }
    }

    /// <summary>
    /// Parses the number that starts at the next non-whitespace character and ends at the next
    /// space, then moves curPos just past that space. The str argument is used only as a local.
    /// Example: with "  1.5 2.0" and curPos 0, EatWhite moves to 2 and the space is found 3
    /// characters on. "1.5" is parsed and curPos becomes 6. float.Parse uses the current culture's
    /// number format and throws on text it cannot read.
    /// </summary>
    private float ReadStringNumeric(string str)
    {
        EatWhite();

        int q = 0;

        {


            // When more than 40 characters remain, only a 40-character window is searched, so the
            // token must end within it to be found.
            if (fileString.Length - curPos > 40)
            {
                tempStr = fileString.Substring(curPos, 40);

                for (int r = 0; r < tempStr.Length; r++)
                {
                    // q counts the characters up to and including the space, so q - 1 is the token
                    // length.
                    q++;
                    if (tempStr[r] == ' ')
                    {
                        curStrLen = q - 1;
                        str = tempStr.Substring(0, curStrLen);
                        // The extra 1 also steps over the space, so the next read starts on the
                        // following token.
                        curPos += (curStrLen + 1);
                        return float.Parse(str);

                    }
                }
            }
            else
            {
                // Near the end of the text, the remaining characters are scanned directly instead
                // of through a window.
                for (int r = curPos; r < fileString.Length; r++)
                {
                    q++;
                    if (fileString[r] == ' ')
                    {
                        curStrLen = q - 1;
                        str = fileString.Substring(curPos, curStrLen);
                        curPos += (curStrLen + 1);
                        return float.Parse(str);

                    }
                }
            }
        }
        // Reached when no space follows the token. The caller gets 0 and curPos stays at the start
        // of the token.
        return 0;
    }



    /// <summary>
    /// Moves curPos past the rest of the current token and the space or newline after it, and
    /// records the token length in prevStrLen. Example: with "Bones 12" and curPos 1, the space is
    /// at index 5 and q reaches 5. curPos becomes 6, on "12", and prevStrLen becomes 4. If no
    /// delimiter remains, nothing changes.
    /// </summary>
    private void SkipNextString()
    {
        
        int q = 0;

        for (int r = curPos; r < fileString.Length; r++)
        {
            q++;
            if (fileString[r] == ' ' || fileString[r] == '\n')
            {
                //when the end of the string is reached, needs to add
                //how many letters were in the string to keep proper tolerance

                curPos += q;
                prevStrLen = q - 1;
               
                break;
            }
        }
        
    }

    /// <summary>
    /// Returns the length of the token at curPos, counted up to the next space or newline, and does
    /// not move curPos. The loaders use it to cut texture and bone names out of fileString, and to
    /// tell BBX_USED (8 characters) from BBX_UNUSED (10). If neither delimiter follows, the result
    /// is one less than the number of characters left.
    /// </summary>
    private int GetNextStringLen()
    {
        
        int q = 0;

        for (int r = curPos; r < fileString.Length; r++)
        {
            q++;
            if (fileString[r] == ' ' || fileString[r] == '\n')
            {
                break;
            }
        }
        return (q - 1);
    }


    /// <summary>
    /// Searches forward from curPos for the first place where the first len characters of str
    /// appear. It sets curPos to one past the start of that match, then calls SkipNextString so
    /// curPos lands on the token after the label. Only len characters are compared, so "nbrVerts"
    /// with len 7 matches on "nbrVert". Example: in "NbrBones 12" from 0, the match is at 0, so
    /// curPos goes to 1 and then past the space to 9, on "12".
    /// </summary>
    private void SkipPastString(string str, int len)
    {
        
        int q = 0;
        for (int r = curPos; r < fileString.Length; r++)
        {
            q++;
            bool same = true;
            for (int i = 0; i < len; i++)
            {
                if (fileString[i + r] != str[i])
                {
                    same = false;
                    break;
                }
            }
            if (same)
            {
				//when the end of the string is reached, needs to add
                //how many letters were in the string to keep proper tolerance

				curPos += q;
				// q counts the start positions tried, so adding it places curPos one character
				// into the matched label.
				prevStrLen = q - 1;

				// Consumes the rest of the label and its trailing delimiter, and overwrites
				// prevStrLen with the length of that remainder.
				SkipNextString();
                break;
            }
        }

    }



    /// <summary>
    /// Fills animation set aSet of obj. The binary V2 copy is tried first, and the text file is
    /// parsed only if ReadV2AnimFile returns false. The text holds a NbrBones count and a NbrFrames
    /// count, then for every frame and every bone a Pos label with three numbers and a QuatRot
    /// label with four. When animFix is true, AnimFix runs on the finished set. Returns false only
    /// when the text read is null.
    /// </summary>
    public bool LoadAnimFile(XyObjectSpace.XyObject obj, string file, int aSet, bool animFix)
    {
        if (ReadV2AnimFile(file, obj, aSet, animFix))
        {
            return true;
        }

        // Loading and parsing are timed separately. On the successful path each StartTimer here is
        // matched by an EndTimer.
        ALLETIX.Alletix.Instance.StartTimer(ALLETIX.XyTimerType.TimeLoading);

        using (StreamReader sr = new StreamReader(file))
        {
            fileString = sr.ReadToEnd();
            sr.Close();
            enumerator = fileString.GetEnumerator();
            // Resets the cursor so every helper starts at the beginning of the new text.
            curPos = 0;

        }
        ALLETIX.Alletix.Instance.EndTimer(ALLETIX.XyTimerType.TimeLoading);

        ALLETIX.Alletix.Instance.StartTimer(ALLETIX.XyTimerType.TimeParsing);

        if (fileString == null)
        {
            return false;
        }
        cArray = fileString.ToCharArray();

        string str = "";

        // The container and a 100-slot set array are created on first use, so aSet must be inside
        // animSets' length.
        if (obj.animContainer == null)
            obj.animContainer = new XyObjectSpace.XyAnimContainer();
        XyObjectSpace.XyAnimContainer a = obj.animContainer;
        if (a.animSets == null)
            a.animSets = new XyAnimSpace.XyBoneAnimKeySet[100];
        a.animSets[aSet] = new XyAnimSpace.XyBoneAnimKeySet();
        // The set is named by the path of its text file.
        a.animSetNames[aSet] = file;



        // Each label search starts at curPos, so the labels must appear in the file in the same
        // order as these calls.
        SkipPastString("NbrBones", 8);
        a.animSets[aSet].nbrBones = (int)(ReadStringNumeric(str));
        SkipPastString("NbrFrames", 9);
        a.animSets[aSet].nbrFrames = (int)(ReadStringNumeric(str));
        a.animSets[aSet].frames = new XyAnimSpace.XyBoneAnimFrame[a.animSets[aSet].nbrFrames];


        // Keys are filled frame by frame, all bones of frame 0 first, so each frame must list its
        // bones in the same order.
        for (int f = 0; f < a.animSets[aSet].nbrFrames; f++)
        {
            a.animSets[aSet].frames[f].keys = new XyAnimSpace.XyBoneAnimKey[a.animSets[aSet].nbrBones];

            for (int b = 0; b < a.animSets[aSet].nbrBones; b++)
            {
                SkipPastString("Pos", 3);
                a.animSets[aSet].frames[f].keys[b].pos.X = (ReadStringNumeric(str));
                a.animSets[aSet].frames[f].keys[b].pos.Y = (ReadStringNumeric(str));
                a.animSets[aSet].frames[f].keys[b].pos.Z = (ReadStringNumeric(str));

                SkipPastString("QuatRot", 7);
                a.animSets[aSet].frames[f].keys[b].rot.X = (ReadStringNumeric(str));
                a.animSets[aSet].frames[f].keys[b].rot.Y = (ReadStringNumeric(str));
                a.animSets[aSet].frames[f].keys[b].rot.Z = (ReadStringNumeric(str));
                a.animSets[aSet].frames[f].keys[b].rot.W = (ReadStringNumeric(str));
                // One more token after the fourth rotation value is stepped over before the next
                // bone's Pos search.
                SkipNextString();
            }
        }
        // AnimFix runs after every key is read, so it sees the complete set.
        if (animFix)
            a.animSets[aSet].AnimFix();

        // Hit data is initialised and then reset for the new set, the same as in the V2 reader.
        a.animSets[aSet].hitData.Init();
        a.animSets[aSet].hitData.Reset();


        ALLETIX.Alletix.Instance.EndTimer(ALLETIX.XyTimerType.TimeParsing);
        return true;

    }








    /// <summary>
    /// Returns str.Length + 1, the bytes BinaryWriter uses for a short ASCII string: one
    /// length-prefix byte plus one byte per character. Example: "Frame" gives 6, the amount
    /// ReadV2AnimFile skips for each frame label. The one-byte prefix holds only for strings under
    /// 128 characters.
    /// </summary>
    public int GetStringLength(string str)
    {
        return str.Length + 1;
    }


	/// <summary>
	/// Reverses four bytes in place: b1 swaps with b4, then b2 swaps with b3. Example: 00 00 00 01
	/// becomes 01 00 00 00.
	/// </summary>
	public static void SwapBytes(ref byte b1, ref byte b2, ref byte b3, ref byte b4)
    {
		byte temp;
        temp = b4;
        b4 = b1;
        b1 = temp;
		
        temp = b3;
        b3 = b2;
        b2 = temp;
    }
    /// <summary>
    /// Reverses the four bytes at start inside barray, reads them as a 32-bit integer and advances
    /// start by 4. BitConverter uses the machine's byte order, so on a little-endian machine the
    /// stored bytes 00 00 00 05 read as 5. The reversal changes the buffer, so reading the same
    /// four bytes twice gives a different value. start + 3 must be inside the array.
    /// </summary>
    public static int GetIntFromBArray(byte[] barray, ref int start)
    {

        SwapBytes(ref barray[start + 0], ref barray[start + 1], ref barray[start + 2], ref barray[start + 3]);
        // The offset is saved before start moves, because BitConverter needs the original
        // position.
        int s = start;
        start = start + 4;
        return (BitConverter.ToInt32(barray, s));
    }

    /// <summary>
    /// Same as GetIntFromBArray, but the four reversed bytes are read as a single-precision float.
    /// </summary>
    public static float GetFloatFromBArray(byte[] barray, ref int start)
    {
        SwapBytes(ref barray[start + 0], ref barray[start + 1], ref barray[start + 2], ref barray[start + 3]);
        int s = start;
        start = start + 4;
        return (BitConverter.ToSingle(barray, s));
    }
    /// <summary>
    /// Reads len bytes at start as ASCII text and advances start by len. ASCIIEncoding decodes
    /// bytes above 127 as '?'.
    /// </summary>
    public static string GetStringFromBArray(byte[] barray, ref int start, int len)
    {
        System.Text.Encoding e = new System.Text.ASCIIEncoding();

        string st= e.GetString(barray, start, len);
        start = start + len;
        return st;
    }


    /// <summary>
    /// Loads a skinned mesh into obj, from the V2 binary copy if one exists, else from text. The
    /// text has nbrGeos groups. Each group has vertex and triangle counts, a texture name, a Verts
    /// section of eight numbers per vertex, a BoneWeights section and a Tris section of index
    /// triples. Then come nbrBones bones, each with a name, parent, position, rotation, a 16-number
    /// inverse matrix and an optional bounding box. obj.initAll runs last, once every array is
    /// filled.
    /// </summary>
    public bool LoadSkinnedGeoFile(XyObjectSpace.XyObject obj, string file)
    {
        if (ReadV2GeoFile(file, obj))
        {
            return true;
        }

        float xLoadStart = ALLETIX.Alletix.Instance.GetTime();

        ALLETIX.Alletix.Instance.StartTimer(ALLETIX.XyTimerType.TimeLoading);

        using (StreamReader sr = new StreamReader(file))
        {
            fileString = sr.ReadToEnd();
            sr.Close();
            enumerator = fileString.GetEnumerator();
            curPos = 0;

        }
        ALLETIX.Alletix.Instance.EndTimer(ALLETIX.XyTimerType.TimeLoading);
        ALLETIX.Alletix.Instance.StartTimer(ALLETIX.XyTimerType.TimeParsing);
        if (fileString == null)
        {
            return false;
        }

        string str = "";

        // Only the first 7 characters, "nbrGeos", are compared, since the label is given with
        // length 7.
        SkipPastString("nbrGeos", 7);
        obj.nbrGroups = (int)(ReadStringNumeric(str));
        obj.mtrlGroupArray = new XyObjectSpace.XyMtrlGroup[obj.nbrGroups];


        for (int i = 0; i < obj.nbrGroups; i++)
        {


            // Only the first 7 characters, "nbrVert", are compared.
            SkipPastString("nbrVerts", 7);
            obj.mtrlGroupArray[i].nbrVerts = (int)(ReadStringNumeric(str));

            // Steps over the one token between the vertex count and the triangle count, so the
            // triangle count is read next.
            SkipNextString();

            obj.mtrlGroupArray[i].nbrTris = (int)(ReadStringNumeric(str));

            SkipPastString("Texture", 7);
            //the current string position is now at the textureName,
            //readstring is for reading a number so the following is used instead
            int len = GetNextStringLen();
            // Substring uses the length measured above and does not move curPos, so the following
            // "<Verts>" search starts on the name.
            obj.mtrlGroupArray[i].textureName = fileString.Substring(curPos, len);

            // All four per-group arrays are sized from the counts just read, so the sections below
            // must hold exactly that many entries.
            obj.mtrlGroupArray[i].vertexArray = new XyVertex[obj.mtrlGroupArray[i].nbrVerts];
            obj.mtrlGroupArray[i].triArray = new XyTri[obj.mtrlGroupArray[i].nbrTris];
            obj.mtrlGroupArray[i].boneVertexArray = new XyBoneVertex[obj.mtrlGroupArray[i].nbrVerts];
            obj.mtrlGroupArray[i].boneWeightCounts = new int[obj.mtrlGroupArray[i].nbrVerts];
            XyVertex v = new XyVertex();
            XyBoneVertex bv = new XyBoneVertex();
            XyTri t = new XyTri();
            SkipPastString("<Verts>", 7);


            for (int j = 0; j < obj.mtrlGroupArray[i].nbrVerts; j++)
            {
                // Each vertex is eight numbers in order: position X Y Z, normal X Y Z, then
                // texture U V.
                v.point.X = ReadStringNumeric(str);
                v.point.Y = ReadStringNumeric(str);
                v.point.Z = ReadStringNumeric(str);
                v.normal.X = ReadStringNumeric(str);
                v.normal.Y = ReadStringNumeric(str);
                v.normal.Z = ReadStringNumeric(str);
                v.uv.X = ReadStringNumeric(str);
                v.uv.Y = ReadStringNumeric(str);

                obj.mtrlGroupArray[i].vertexArray[j] = v;

                // The vertex is also stored in the bone vertex entry, whose bone fields are filled
                // in the next loop.
                obj.mtrlGroupArray[i].boneVertexArray[j].vertex = v;


            }

            SkipPastString("<BoneWeights>", 13);

            for (int j = 0; j < obj.mtrlGroupArray[i].nbrVerts; j++)
            {
                // A fresh value for each vertex, so bone and weight slots beyond count keep
                // default values rather than the previous vertex's.
                bv = new XyBoneVertex();
                // Each entry starts with the number of bone and weight pairs, then the pairs
                // themselves, and the nested checks read at most four pairs. Example: "2 3 0.7 5
                // 0.3" gives b1 3, w1 0.7, b2 5 and w2 0.3.
                int count = (int)(ReadStringNumeric(str));
                bv.b1 = (int)(ReadStringNumeric(str));
                bv.w1 = ReadStringNumeric(str);
                if (count > 1)
                {
                    bv.b2 = (int)(ReadStringNumeric(str));
                    bv.w2 = ReadStringNumeric(str);
                    if (count > 2)
                    {
                        bv.b3 = (int)(ReadStringNumeric(str));
                        bv.w3 = ReadStringNumeric(str);
                        if (count > 3)
                        {
                            bv.b4 = (int)(ReadStringNumeric(str));
                            bv.w4 = ReadStringNumeric(str);
                        }
                    }
                }


                // Fields are copied one by one so the vertex that the Verts loop stored in
                // boneVertexArray[j] is kept.
                obj.mtrlGroupArray[i].boneWeightCounts[j] = count;
                obj.mtrlGroupArray[i].boneVertexArray[j].b1 = bv.b1;
                obj.mtrlGroupArray[i].boneVertexArray[j].b2 = bv.b2;
                obj.mtrlGroupArray[i].boneVertexArray[j].b3 = bv.b3;
                obj.mtrlGroupArray[i].boneVertexArray[j].b4 = bv.b4;
                obj.mtrlGroupArray[i].boneVertexArray[j].w1 = bv.w1;
                obj.mtrlGroupArray[i].boneVertexArray[j].w2 = bv.w2;
                obj.mtrlGroupArray[i].boneVertexArray[j].w3 = bv.w3;
                obj.mtrlGroupArray[i].boneVertexArray[j].w4 = bv.w4;


            }


            SkipPastString("<Tris>", 6);

            for (int j = 0; j < obj.mtrlGroupArray[i].nbrTris; j++)
            {
                // Each triangle is three vertex indices, cast to int from the parsed float.
                t.v1 = (int)(ReadStringNumeric(str));
                t.v2 = (int)(ReadStringNumeric(str));
                t.v3 = (int)(ReadStringNumeric(str));
                obj.mtrlGroupArray[i].triArray[j] = t;

            }
        }




        // Compares "nbrBone" and searches from the end of the last group's triangles.
        SkipPastString("nbrBones", 7);

        obj.nbrBones = (int)(ReadStringNumeric(str));

        obj.boneArray = new XyObjectSpace.XyBone[obj.nbrBones];

        // Both matrix arrays are sized to the bone count.
        obj.xBonesArray = new Microsoft.Xna.Framework.Matrix[obj.nbrBones];
        obj.xBonesArrayBK = new Microsoft.Xna.Framework.Matrix[obj.nbrBones];
        for (int i = 0; i < obj.nbrBones; i++)
        {
            SkipPastString("Name", 4);
            int len = GetNextStringLen();
            // The name is cut out the same way as the texture name, and curPos stays on it for the
            // Parent search.
            obj.boneArray[i].name = fileString.Substring(curPos, len);

            SkipPastString("Parent", 6);
            // The parent is stored as a bone index cast from the parsed float.
            obj.boneArray[i].parent = (int)(ReadStringNumeric(str));

            SkipPastString("Position", 8);
            obj.boneArray[i].posOrient.position.X = (ReadStringNumeric(str));
            obj.boneArray[i].posOrient.position.Y = (ReadStringNumeric(str));
            obj.boneArray[i].posOrient.position.Z = (ReadStringNumeric(str));

            SkipPastString("QuatRot", 7);
            obj.boneArray[i].posOrient.quatRot.X = (ReadStringNumeric(str));
            obj.boneArray[i].posOrient.quatRot.Y = (ReadStringNumeric(str));
            obj.boneArray[i].posOrient.quatRot.Z = (ReadStringNumeric(str));
            obj.boneArray[i].posOrient.quatRot.W = (ReadStringNumeric(str));

            // The 16 values fill the matrix row by row, from m11 to m44.
            SkipPastString("InverseMatrix", 13);
            obj.boneArray[i].inverseMatrix.m11 = (ReadStringNumeric(str));
            obj.boneArray[i].inverseMatrix.m12 = (ReadStringNumeric(str));
            obj.boneArray[i].inverseMatrix.m13 = (ReadStringNumeric(str));
            obj.boneArray[i].inverseMatrix.m14 = (ReadStringNumeric(str));
            obj.boneArray[i].inverseMatrix.m21 = (ReadStringNumeric(str));
            obj.boneArray[i].inverseMatrix.m22 = (ReadStringNumeric(str));
            obj.boneArray[i].inverseMatrix.m23 = (ReadStringNumeric(str));
            obj.boneArray[i].inverseMatrix.m24 = (ReadStringNumeric(str));
            obj.boneArray[i].inverseMatrix.m31 = (ReadStringNumeric(str));
            obj.boneArray[i].inverseMatrix.m32 = (ReadStringNumeric(str));
            obj.boneArray[i].inverseMatrix.m33 = (ReadStringNumeric(str));
            obj.boneArray[i].inverseMatrix.m34 = (ReadStringNumeric(str));
            obj.boneArray[i].inverseMatrix.m41 = (ReadStringNumeric(str));
            obj.boneArray[i].inverseMatrix.m42 = (ReadStringNumeric(str));
            obj.boneArray[i].inverseMatrix.m43 = (ReadStringNumeric(str));
            obj.boneArray[i].inverseMatrix.m44 = (ReadStringNumeric(str));
            obj.boneArray[i].inverseMatrix.FixIfZeros();

            // The token after the matrix decides what follows. BBX_USED has 8 characters and
            // BBX_UNUSED has 10, so a length of 8 selects the branch that reads two faces of four
            // points each.
            len = GetNextStringLen();

            if (len == 8)
            {
                obj.boneArray[i].posOrient.bbx.SetActive(true);
                SkipPastString("BBX_USED", 8);

                // Each face is four points of X Y Z, 12 numbers, with the top face first and then
                // the bottom face.
                SkipPastString("BBX.topFace", 11);
                obj.boneArray[i].posOrient.bbx.topFace.p1.X = (ReadStringNumeric(str));
                obj.boneArray[i].posOrient.bbx.topFace.p1.Y = (ReadStringNumeric(str));
                obj.boneArray[i].posOrient.bbx.topFace.p1.Z = (ReadStringNumeric(str));

                obj.boneArray[i].posOrient.bbx.topFace.p2.X = (ReadStringNumeric(str));
                obj.boneArray[i].posOrient.bbx.topFace.p2.Y = (ReadStringNumeric(str));
                obj.boneArray[i].posOrient.bbx.topFace.p2.Z = (ReadStringNumeric(str));

                obj.boneArray[i].posOrient.bbx.topFace.p3.X = (ReadStringNumeric(str));
                obj.boneArray[i].posOrient.bbx.topFace.p3.Y = (ReadStringNumeric(str));
                obj.boneArray[i].posOrient.bbx.topFace.p3.Z = (ReadStringNumeric(str));

                obj.boneArray[i].posOrient.bbx.topFace.p4.X = (ReadStringNumeric(str));
                obj.boneArray[i].posOrient.bbx.topFace.p4.Y = (ReadStringNumeric(str));
                obj.boneArray[i].posOrient.bbx.topFace.p4.Z = (ReadStringNumeric(str));

                SkipPastString("BBX.bottomFace", 14);
                obj.boneArray[i].posOrient.bbx.bottomFace.p1.X = (ReadStringNumeric(str));
                obj.boneArray[i].posOrient.bbx.bottomFace.p1.Y = (ReadStringNumeric(str));
                obj.boneArray[i].posOrient.bbx.bottomFace.p1.Z = (ReadStringNumeric(str));

                obj.boneArray[i].posOrient.bbx.bottomFace.p2.X = (ReadStringNumeric(str));
                obj.boneArray[i].posOrient.bbx.bottomFace.p2.Y = (ReadStringNumeric(str));
                obj.boneArray[i].posOrient.bbx.bottomFace.p2.Z = (ReadStringNumeric(str));

                obj.boneArray[i].posOrient.bbx.bottomFace.p3.X = (ReadStringNumeric(str));
                obj.boneArray[i].posOrient.bbx.bottomFace.p3.Y = (ReadStringNumeric(str));
                obj.boneArray[i].posOrient.bbx.bottomFace.p3.Z = (ReadStringNumeric(str));

                obj.boneArray[i].posOrient.bbx.bottomFace.p4.X = (ReadStringNumeric(str));
                obj.boneArray[i].posOrient.bbx.bottomFace.p4.Y = (ReadStringNumeric(str));
                obj.boneArray[i].posOrient.bbx.bottomFace.p4.Z = (ReadStringNumeric(str));

            }
            else
            {
                // A new box replaces the old one before it is marked inactive, and its label is
                // skipped so the next bone's Name search starts after it.
                obj.boneArray[i].posOrient.bbx = new XyBBX();
                obj.boneArray[i].posOrient.bbx.SetActive(false);

                SkipPastString("BBX_UNUSED",10);
            }

        }

        xLoadStart = ALLETIX.Alletix.Instance.GetTime() - xLoadStart;
        ALLETIX.Alletix.Instance.EndTimer(ALLETIX.XyTimerType.TimeParsing);


        // initAll runs only after every group and every bone has been set.
        obj.initAll();




        return true;
    }



    /// <summary>
    /// Loads a mesh with no bones from the text format. It uses the same group layout as
    /// LoadSkinnedGeoFile but has no BoneWeights section and no bone list. No V2 copy is tried and
    /// no timers run. Each vertex position is also added to obj.bodyBbxLocal, which is initialised
    /// before the first point.
    /// </summary>
    public bool LoadFileStatic(XyObjectSpace.XyObject obj, string file)
    {
        using (StreamReader sr = new StreamReader(file))
        {
            fileString = sr.ReadToEnd();
            sr.Close();
            enumerator = fileString.GetEnumerator();
            curPos = 0;

        }
        if (fileString == null)
        {
            return false;
        }


        string str = "";

        SkipPastString("nbrGeos", 7);
        obj.nbrGroups = (int)(ReadStringNumeric(str));

        obj.mtrlGroupArray = new XyObjectSpace.XyMtrlGroup[obj.nbrGroups];


        // The local box is initialised here, before any group is read, so the addPoint calls below
        // build on a fresh start.
        obj.bodyBbxLocal.init();

        for (int i = 0; i < obj.nbrGroups; i++)
        {


            SkipPastString("nbrVerts", 7);
            obj.mtrlGroupArray[i].nbrVerts = (int)(ReadStringNumeric(str));

            SkipNextString();

            obj.mtrlGroupArray[i].nbrTris = (int)(ReadStringNumeric(str));

            SkipPastString("Texture", 7);
            //the current string position is now at the textureName,
            //readstring is for reading a number so the following is used instead
            int len = GetNextStringLen();
            obj.mtrlGroupArray[i].textureName = fileString.Substring(curPos, len);

            obj.mtrlGroupArray[i].vertexArray = new XyVertex[obj.mtrlGroupArray[i].nbrVerts];
            obj.mtrlGroupArray[i].triArray = new XyTri[obj.mtrlGroupArray[i].nbrTris];
            // The bone vertex arrays are still allocated, and each vertex is copied into them, but
            // the bone indices and weights keep their default values.
            obj.mtrlGroupArray[i].boneVertexArray = new XyBoneVertex[obj.mtrlGroupArray[i].nbrVerts];
            obj.mtrlGroupArray[i].boneWeightCounts = new int[obj.mtrlGroupArray[i].nbrVerts];
            XyVertex v = new XyVertex();
            XyTri t = new XyTri();
            SkipPastString("<Verts>", 7);


            for (int j = 0; j < obj.mtrlGroupArray[i].nbrVerts; j++)
            {
                v.point.X = ReadStringNumeric(str);
                v.point.Y = ReadStringNumeric(str);
                v.point.Z = ReadStringNumeric(str);
                v.normal.X = ReadStringNumeric(str);
                v.normal.Y = ReadStringNumeric(str);
                v.normal.Z = ReadStringNumeric(str);
                v.uv.X = ReadStringNumeric(str);
                v.uv.Y = ReadStringNumeric(str);

                obj.mtrlGroupArray[i].vertexArray[j] = v;

                obj.mtrlGroupArray[i].boneVertexArray[j].vertex = v;

                // Grows the object's local bounding box to include this vertex position.
                obj.bodyBbxLocal.addPoint(v.point);
            }

            SkipPastString("<Tris>", 6);

            for (int j = 0; j < obj.mtrlGroupArray[i].nbrTris; j++)
            {
                t.v1 = (int)(ReadStringNumeric(str));
                t.v2 = (int)(ReadStringNumeric(str));
                t.v3 = (int)(ReadStringNumeric(str));
                obj.mtrlGroupArray[i].triArray[j] = t;

            }
        }



        obj.initAll();



        return true;
    }





    /// <summary>
    /// Writes obj's mesh and skeleton to file + "V2" with BinaryWriter, in exactly the order
    /// ReadV2GeoFile reads them. Each label is written as a length-prefixed string, so the reader
    /// skips it by its length plus one. Texture and bone names are written as an int character
    /// count followed by a length-prefixed string. Any change in order or field type here must be
    /// made in ReadV2GeoFile too.
    /// </summary>
    public bool WriteV2GeoFile(string file, XyObjectSpace.XyObject obj)
    {
        FileStream fs2 = File.OpenWrite(file + "V2");
        BinaryWriter bw = new BinaryWriter(fs2);
        bw.Write("NbrMtrlGrps=");
        bw.Write(obj.nbrGroups);
        bw.Write("NbrBones=");
   
        
        bw.Write(obj.nbrBones);
        for (int i = 0; i < obj.mtrlGroupArray.Length; i++)
        {
            XyObjectSpace.XyMtrlGroup mg = obj.mtrlGroupArray[i];
            bw.Write("MtrlGrp=");
            bw.Write(i);
            bw.Write("NbrVerts=");
            bw.Write(mg.nbrVerts);
            bw.Write("NbrTris=");
            bw.Write(mg.nbrTris);
            bw.Write("Texture=");
            bw.Write(mg.textureName.Length);
            bw.Write(mg.textureName);
            bw.Write("Verts=");

            // Vertex data comes from boneVertexArray: eight floats of position, normal and uv,
            // then b1 to b4 and w1 to w4.
            for (int j = 0; j < mg.boneVertexArray.Length; j++)
            {
                bw.Write(mg.boneVertexArray[j].vertex.point.X);
                bw.Write(mg.boneVertexArray[j].vertex.point.Y);
                bw.Write(mg.boneVertexArray[j].vertex.point.Z);
                bw.Write(mg.boneVertexArray[j].vertex.normal.X);
                bw.Write(mg.boneVertexArray[j].vertex.normal.Y);
                bw.Write(mg.boneVertexArray[j].vertex.normal.Z);
                bw.Write(mg.boneVertexArray[j].vertex.uv.X);
                bw.Write(mg.boneVertexArray[j].vertex.uv.Y);
                bw.Write(mg.boneVertexArray[j].b1);
                bw.Write(mg.boneVertexArray[j].b2);
                bw.Write(mg.boneVertexArray[j].b3);
                bw.Write(mg.boneVertexArray[j].b4);
                bw.Write(mg.boneVertexArray[j].w1);
                bw.Write(mg.boneVertexArray[j].w2);
                bw.Write(mg.boneVertexArray[j].w3);
                bw.Write(mg.boneVertexArray[j].w4);
            }
            bw.Write("Tris=");
            for (int j = 0; j < mg.triArray.Length; j++)
            {
                bw.Write(mg.triArray[j].v1);
                bw.Write(mg.triArray[j].v2);
                bw.Write(mg.triArray[j].v3);
            }

        }

        // For each bone: index, name, parent, seven floats of position and rotation, and 16 matrix
        // floats. Then come the box flag and all 24 box floats, whether the box is active or not.
        for (int i = 0; i < obj.boneArray.Length; i++)
        {

            bw.Write("Bone=");
            bw.Write(i);
            bw.Write("Name=");
            bw.Write(obj.boneArray[i].name.Length);
            bw.Write(obj.boneArray[i].name);
            bw.Write("Parent=");
            bw.Write(obj.boneArray[i].parent);

            bw.Write(obj.boneArray[i].posOrient.position.X);
            bw.Write(obj.boneArray[i].posOrient.position.Y);
            bw.Write(obj.boneArray[i].posOrient.position.Z);
            bw.Write(obj.boneArray[i].posOrient.quatRot.X);
            bw.Write(obj.boneArray[i].posOrient.quatRot.Y);
            bw.Write(obj.boneArray[i].posOrient.quatRot.Z);
            bw.Write(obj.boneArray[i].posOrient.quatRot.W);
            bw.Write(obj.boneArray[i].inverseMatrix.m11);
            bw.Write(obj.boneArray[i].inverseMatrix.m12);
            bw.Write(obj.boneArray[i].inverseMatrix.m13);
            bw.Write(obj.boneArray[i].inverseMatrix.m14);
            bw.Write(obj.boneArray[i].inverseMatrix.m21);
            bw.Write(obj.boneArray[i].inverseMatrix.m22);
            bw.Write(obj.boneArray[i].inverseMatrix.m23);
            bw.Write(obj.boneArray[i].inverseMatrix.m24);
            bw.Write(obj.boneArray[i].inverseMatrix.m31);
            bw.Write(obj.boneArray[i].inverseMatrix.m32);
            bw.Write(obj.boneArray[i].inverseMatrix.m33);
            bw.Write(obj.boneArray[i].inverseMatrix.m34);
            bw.Write(obj.boneArray[i].inverseMatrix.m41);
            bw.Write(obj.boneArray[i].inverseMatrix.m42);
            bw.Write(obj.boneArray[i].inverseMatrix.m43);
            bw.Write(obj.boneArray[i].inverseMatrix.m44);

            bw.Write("BBXUSED=");
            // The bool goes out as a single byte, 1 for true, which ReadV2GeoFile tests directly.
            bw.Write(obj.boneArray[i].posOrient.bbx.isActive);
            bw.Write(obj.boneArray[i].posOrient.bbx.topFace.p1.X);
            bw.Write(obj.boneArray[i].posOrient.bbx.topFace.p1.Y);
            bw.Write(obj.boneArray[i].posOrient.bbx.topFace.p1.Z);
            bw.Write(obj.boneArray[i].posOrient.bbx.topFace.p2.X);
            bw.Write(obj.boneArray[i].posOrient.bbx.topFace.p2.Y);
            bw.Write(obj.boneArray[i].posOrient.bbx.topFace.p2.Z);
            bw.Write(obj.boneArray[i].posOrient.bbx.topFace.p3.X);
            bw.Write(obj.boneArray[i].posOrient.bbx.topFace.p3.Y);
            bw.Write(obj.boneArray[i].posOrient.bbx.topFace.p3.Z);
            bw.Write(obj.boneArray[i].posOrient.bbx.topFace.p4.X);
            bw.Write(obj.boneArray[i].posOrient.bbx.topFace.p4.Y);
            bw.Write(obj.boneArray[i].posOrient.bbx.topFace.p4.Z);
            bw.Write(obj.boneArray[i].posOrient.bbx.bottomFace.p1.X);
            bw.Write(obj.boneArray[i].posOrient.bbx.bottomFace.p1.Y);
            bw.Write(obj.boneArray[i].posOrient.bbx.bottomFace.p1.Z);
            bw.Write(obj.boneArray[i].posOrient.bbx.bottomFace.p2.X);
            bw.Write(obj.boneArray[i].posOrient.bbx.bottomFace.p2.Y);
            bw.Write(obj.boneArray[i].posOrient.bbx.bottomFace.p2.Z);
            bw.Write(obj.boneArray[i].posOrient.bbx.bottomFace.p3.X);
            bw.Write(obj.boneArray[i].posOrient.bbx.bottomFace.p3.Y);
            bw.Write(obj.boneArray[i].posOrient.bbx.bottomFace.p3.Z);
            bw.Write(obj.boneArray[i].posOrient.bbx.bottomFace.p4.X);
            bw.Write(obj.boneArray[i].posOrient.bbx.bottomFace.p4.Y);
            bw.Write(obj.boneArray[i].posOrient.bbx.bottomFace.p4.Z);



        }
        bw.Close();
        fs2.Close();
        return true;
    }

    /// <summary>
    /// Writes animation set animSet of obj to file + "V2". It writes the bone and frame counts,
    /// then for each frame a "Frame" label and seven floats per bone: position XYZ and rotation
    /// XYZW. The loop runs to obj.nbrBones, so every frame's keys must have at least that many
    /// entries. ReadV2AnimFile skips these labels by fixed sizes of 10, 10 and 6 bytes, so their
    /// lengths must stay as they are.
    /// </summary>
    public bool WriteV2AnimFile(string file, XyObjectSpace.XyObject obj, int animSet)
    {
        FileStream fs2 = File.OpenWrite(file+"V2");
        BinaryWriter bw = new BinaryWriter(fs2);
        bw.Write("NbrBones=");
        bw.Write(obj.nbrBones);
        bw.Write("NbrFrmes=");
        bw.Write(obj.animContainer.animSets[animSet].nbrFrames);
        

        XyObjectSpace.XyAnimContainer anim = obj.animContainer;
        for (int f = 0; f < anim.animSets[animSet].nbrFrames; f++)
        {
            bw.Write("Frame");
            for (int i = 0; i < obj.nbrBones; i++)
            {
                bw.Write(anim.animSets[animSet].frames[f].keys[i].pos.X);
                bw.Write(anim.animSets[animSet].frames[f].keys[i].pos.Y);
                bw.Write(anim.animSets[animSet].frames[f].keys[i].pos.Z);
                bw.Write(anim.animSets[animSet].frames[f].keys[i].rot.X);
                bw.Write(anim.animSets[animSet].frames[f].keys[i].rot.Y);
                bw.Write(anim.animSets[animSet].frames[f].keys[i].rot.Z);
                bw.Write(anim.animSets[animSet].frames[f].keys[i].rot.W);
            }
            
        }
        bw.Close();
        fs2.Close();
        return true;
    }

    /// <summary>
    /// Loads a mesh from file + "V2" and returns false at once if that file does not exist, which
    /// lets LoadSkinnedGeoFile fall back to text. The whole file is read into one byte array and
    /// curPos moves through it. Labels are not checked, only skipped by their width, so the fields
    /// must sit exactly where WriteV2GeoFile puts them. Vertex data lands only in boneVertexArray.
    /// </summary>
    public bool ReadV2GeoFile(string file, XyObjectSpace.XyObject obj)
    {
        string f2 = file+"V2";
        if (!File.Exists(f2))
            return false;
        ALLETIX.Alletix.Instance.StartTimer(ALLETIX.XyTimerType.TimeLoading);

        FileStream fs2 = File.OpenRead(f2);

        long l = fs2.Length;

        // The file length is cast to int, so the whole file must fit in one array.
        byte[] barray = new byte[(int)l];
        fs2.Read(barray, 0, (int)l);
        fs2.Close();
        ALLETIX.Alletix.Instance.EndTimer(ALLETIX.XyTimerType.TimeLoading);

        ALLETIX.Alletix.Instance.StartTimer(ALLETIX.XyTimerType.TimeParsing);
        curPos = 0;

        string readStr = "NbrMtrlGrps=";
        // Example: "NbrMtrlGrps=" has 12 characters, so 13 bytes are skipped, the same width the
        // writer's label takes.
        curPos += (readStr.Length + 1); //add one more because of null terminated strings
        obj.nbrGroups = GetIntFromBArray(barray, ref curPos);
        readStr = "NbrBones=";
        curPos += (readStr.Length + 1); //add one more because of null terminated strings

        obj.nbrBones = GetIntFromBArray(barray, ref curPos);

        obj.mtrlGroupArray = new XyObjectSpace.XyMtrlGroup[obj.nbrGroups];

        obj.boneArray = new XyObjectSpace.XyBone[obj.nbrBones];
        obj.xBonesArray = new Microsoft.Xna.Framework.Matrix[obj.nbrBones];
        obj.xBonesArrayBK = new Microsoft.Xna.Framework.Matrix[obj.nbrBones];

        for (int i = 0; i < obj.mtrlGroupArray.Length; i++)
        {

            readStr = "MtrlGrp=";
            curPos += (readStr.Length + 1); //add one more because of null terminated strings
            // The stored group index is read only to move past it. Groups are filled in file
            // order.
            GetIntFromBArray(barray, ref curPos);


            readStr = "NbrVerts=";
            curPos += (readStr.Length + 1); //add one more because of null terminated strings
            obj.mtrlGroupArray[i].nbrVerts = GetIntFromBArray(barray, ref curPos);

            readStr = "NbrTris=";
            curPos += (readStr.Length + 1); //add one more because of null terminated strings
            obj.mtrlGroupArray[i].nbrTris = GetIntFromBArray(barray, ref curPos);

            readStr = "Texture=";
            curPos += (readStr.Length + 1); //add one more because of null terminated strings
            int len = GetIntFromBArray(barray, ref curPos);
            // After the int character count comes the string's own one-byte length prefix, which
            // this step skips. Example: a 9-character texture name takes 4 + 1 + 9 bytes.
            curPos++;
            obj.mtrlGroupArray[i].textureName = GetStringFromBArray(barray, ref curPos, len);

			obj.mtrlGroupArray[i].boneVertexArray = new XyBoneVertex[obj.mtrlGroupArray[i].nbrVerts];
			obj.mtrlGroupArray[i].triArray = new XyTri[obj.mtrlGroupArray[i].nbrTris];
            readStr = "Verts=";
            curPos += (readStr.Length + 1); //add one more because of null terminated strings
            
            
            // Sixteen 4-byte floats per vertex, 64 bytes in all: position, normal and uv, then b1
            // to b4 and w1 to w4.
            for(int j = 0; j < obj.mtrlGroupArray[i].boneVertexArray.Length; j++)
            { 
			     obj.mtrlGroupArray[i].boneVertexArray[j].vertex.point.X = GetFloatFromBArray(barray, ref curPos);
			     obj.mtrlGroupArray[i].boneVertexArray[j].vertex.point.Y = GetFloatFromBArray(barray, ref curPos);
			     obj.mtrlGroupArray[i].boneVertexArray[j].vertex.point.Z = GetFloatFromBArray(barray, ref curPos);
			     obj.mtrlGroupArray[i].boneVertexArray[j].vertex.normal.X = GetFloatFromBArray(barray, ref curPos);
			     obj.mtrlGroupArray[i].boneVertexArray[j].vertex.normal.Y = GetFloatFromBArray(barray, ref curPos);
			     obj.mtrlGroupArray[i].boneVertexArray[j].vertex.normal.Z = GetFloatFromBArray(barray, ref curPos);
			     obj.mtrlGroupArray[i].boneVertexArray[j].vertex.uv.X = GetFloatFromBArray(barray, ref curPos);
			     obj.mtrlGroupArray[i].boneVertexArray[j].vertex.uv.Y = GetFloatFromBArray(barray, ref curPos);
			     obj.mtrlGroupArray[i].boneVertexArray[j].b1 = GetFloatFromBArray(barray, ref curPos);
			     obj.mtrlGroupArray[i].boneVertexArray[j].b2 = GetFloatFromBArray(barray, ref curPos);
			     obj.mtrlGroupArray[i].boneVertexArray[j].b3 = GetFloatFromBArray(barray, ref curPos);
			     obj.mtrlGroupArray[i].boneVertexArray[j].b4 = GetFloatFromBArray(barray, ref curPos);
			     obj.mtrlGroupArray[i].boneVertexArray[j].w1 = GetFloatFromBArray(barray, ref curPos);
			     obj.mtrlGroupArray[i].boneVertexArray[j].w2 = GetFloatFromBArray(barray, ref curPos);
			     obj.mtrlGroupArray[i].boneVertexArray[j].w3 = GetFloatFromBArray(barray, ref curPos);
			     obj.mtrlGroupArray[i].boneVertexArray[j].w4 = GetFloatFromBArray(barray, ref curPos);
            }
            readStr = "Tris=";
            curPos += (readStr.Length + 1); //add one more because of null terminated strings
			// Three 4-byte ints per triangle, 12 bytes.
			for(int j = 0; j < obj.mtrlGroupArray[i].triArray.Length; j++)
			{
                obj.mtrlGroupArray[i].triArray[j].v1 = GetIntFromBArray(barray, ref curPos);
                obj.mtrlGroupArray[i].triArray[j].v2 = GetIntFromBArray(barray, ref curPos);
                obj.mtrlGroupArray[i].triArray[j].v3 = GetIntFromBArray(barray, ref curPos);
            }
        }

        for (int i = 0; i < obj.boneArray.Length; i++)
        {
            readStr = "Bone=";
            curPos += (readStr.Length + 1); //add one more because of null terminated strings
            // The stored bone index is read only to move past it. Bones are filled in file order.
            GetIntFromBArray(barray, ref curPos);

            readStr = "Name=";
            curPos += (readStr.Length + 1); //add one more because of null terminated strings
            int len = GetIntFromBArray(barray, ref curPos);
            // Skips the name's one-byte length prefix, the same as for the texture name.
            curPos++;
            obj.boneArray[i].name = GetStringFromBArray(barray, ref curPos, len);


            readStr = "Parent=";
            curPos += (readStr.Length + 1); //add one more because of null terminated strings
            obj.boneArray[i].parent = GetIntFromBArray(barray, ref curPos);

            obj.boneArray[i].posOrient.position.X = GetFloatFromBArray(barray, ref curPos);
            obj.boneArray[i].posOrient.position.Y = GetFloatFromBArray(barray, ref curPos);
            obj.boneArray[i].posOrient.position.Z = GetFloatFromBArray(barray, ref curPos);
            obj.boneArray[i].posOrient.quatRot.X = GetFloatFromBArray(barray, ref curPos);
            obj.boneArray[i].posOrient.quatRot.Y = GetFloatFromBArray(barray, ref curPos);
            obj.boneArray[i].posOrient.quatRot.Z = GetFloatFromBArray(barray, ref curPos);
            obj.boneArray[i].posOrient.quatRot.W = GetFloatFromBArray(barray, ref curPos);
            obj.boneArray[i].inverseMatrix.m11 = GetFloatFromBArray(barray, ref curPos);
            obj.boneArray[i].inverseMatrix.m12 = GetFloatFromBArray(barray, ref curPos);
            obj.boneArray[i].inverseMatrix.m13 = GetFloatFromBArray(barray, ref curPos);
            obj.boneArray[i].inverseMatrix.m14 = GetFloatFromBArray(barray, ref curPos);
            obj.boneArray[i].inverseMatrix.m21 = GetFloatFromBArray(barray, ref curPos);
            obj.boneArray[i].inverseMatrix.m22 = GetFloatFromBArray(barray, ref curPos);
            obj.boneArray[i].inverseMatrix.m23 = GetFloatFromBArray(barray, ref curPos);
            obj.boneArray[i].inverseMatrix.m24 = GetFloatFromBArray(barray, ref curPos);
            obj.boneArray[i].inverseMatrix.m31 = GetFloatFromBArray(barray, ref curPos);
            obj.boneArray[i].inverseMatrix.m32 = GetFloatFromBArray(barray, ref curPos);
            obj.boneArray[i].inverseMatrix.m33 = GetFloatFromBArray(barray, ref curPos);
            obj.boneArray[i].inverseMatrix.m34 = GetFloatFromBArray(barray, ref curPos);
            obj.boneArray[i].inverseMatrix.m41 = GetFloatFromBArray(barray, ref curPos);
            obj.boneArray[i].inverseMatrix.m42 = GetFloatFromBArray(barray, ref curPos);
            obj.boneArray[i].inverseMatrix.m43 = GetFloatFromBArray(barray, ref curPos);
            obj.boneArray[i].inverseMatrix.m44 = GetFloatFromBArray(barray, ref curPos);

            readStr = "BBXUSED=";
            curPos += (readStr.Length + 1); //add one more because of null terminated strings
            // The flag is one byte, where 1 means active and any other value means inactive. The
            // following step moves past it, and all 24 box floats follow either way.
            if (barray[curPos] == 1)
                obj.boneArray[i].posOrient.bbx.isActive = true;
            else
                obj.boneArray[i].posOrient.bbx.isActive = false;
            curPos ++;
			obj.boneArray[i].posOrient.bbx.topFace.p1.X = GetFloatFromBArray(barray, ref curPos);
			obj.boneArray[i].posOrient.bbx.topFace.p1.Y = GetFloatFromBArray(barray, ref curPos);
			obj.boneArray[i].posOrient.bbx.topFace.p1.Z = GetFloatFromBArray(barray, ref curPos);
			obj.boneArray[i].posOrient.bbx.topFace.p2.X = GetFloatFromBArray(barray, ref curPos);
			obj.boneArray[i].posOrient.bbx.topFace.p2.Y = GetFloatFromBArray(barray, ref curPos);
			obj.boneArray[i].posOrient.bbx.topFace.p2.Z = GetFloatFromBArray(barray, ref curPos);
			obj.boneArray[i].posOrient.bbx.topFace.p3.X = GetFloatFromBArray(barray, ref curPos);
			obj.boneArray[i].posOrient.bbx.topFace.p3.Y = GetFloatFromBArray(barray, ref curPos);
			obj.boneArray[i].posOrient.bbx.topFace.p3.Z = GetFloatFromBArray(barray, ref curPos);
			obj.boneArray[i].posOrient.bbx.topFace.p4.X = GetFloatFromBArray(barray, ref curPos);
			obj.boneArray[i].posOrient.bbx.topFace.p4.Y = GetFloatFromBArray(barray, ref curPos);
			obj.boneArray[i].posOrient.bbx.topFace.p4.Z = GetFloatFromBArray(barray, ref curPos);
			obj.boneArray[i].posOrient.bbx.bottomFace.p1.X = GetFloatFromBArray(barray, ref curPos);
			obj.boneArray[i].posOrient.bbx.bottomFace.p1.Y = GetFloatFromBArray(barray, ref curPos);
			obj.boneArray[i].posOrient.bbx.bottomFace.p1.Z = GetFloatFromBArray(barray, ref curPos);
			obj.boneArray[i].posOrient.bbx.bottomFace.p2.X = GetFloatFromBArray(barray, ref curPos);
			obj.boneArray[i].posOrient.bbx.bottomFace.p2.Y = GetFloatFromBArray(barray, ref curPos);
			obj.boneArray[i].posOrient.bbx.bottomFace.p2.Z = GetFloatFromBArray(barray, ref curPos);
			obj.boneArray[i].posOrient.bbx.bottomFace.p3.X = GetFloatFromBArray(barray, ref curPos);
			obj.boneArray[i].posOrient.bbx.bottomFace.p3.Y = GetFloatFromBArray(barray, ref curPos);
			obj.boneArray[i].posOrient.bbx.bottomFace.p3.Z = GetFloatFromBArray(barray, ref curPos);
			obj.boneArray[i].posOrient.bbx.bottomFace.p4.X = GetFloatFromBArray(barray, ref curPos);
			obj.boneArray[i].posOrient.bbx.bottomFace.p4.Y = GetFloatFromBArray(barray, ref curPos);
			obj.boneArray[i].posOrient.bbx.bottomFace.p4.Z = GetFloatFromBArray(barray, ref curPos);
            
        }

        ALLETIX.Alletix.Instance.EndTimer(ALLETIX.XyTimerType.TimeParsing);

        // initAll runs after every group and bone has been read, the same as on the text path.
        obj.initAll();

        return true;
    }
    /// <summary>
    /// Reads a file as text with StreamReader, without byte-order-mark detection, and narrows each
    /// decoded character to a byte, keeping only its low 8 bits. The array has one entry per
    /// decoded character, so its length can differ from the file's size in bytes. The work is timed
    /// as texture loading.
    /// </summary>
    public byte[] ReadBytes(string file)
    {
        using (StreamReader sr = new StreamReader(file, false))
        {
            ALLETIX.Alletix.Instance.StartTimer(ALLETIX.XyTimerType.TimeLoadingTextures);
            string s = sr.ReadToEnd();
            sr.Close();
            byte[] b = new byte[s.Length];
            for (int i = 0; i < s.Length; i++)
            {
                b[i] = (byte)(s[i]);
            }
            ALLETIX.Alletix.Instance.EndTimer(ALLETIX.XyTimerType.TimeLoadingTextures);
            return b;
        }
    }
    /// <summary>
    /// Reads animation set animSet in the layout WriteV2AnimFile produces. If obj.animPack is set,
    /// the bytes come from that shared pack starting at obj.curAnimPackPos, and the end position is
    /// stored back afterwards. Sets must therefore be read in the order they sit in the pack.
    /// Otherwise file + "V2" is read, or false is returned when it is missing so LoadAnimFile
    /// parses text.
    /// </summary>
    public bool ReadV2AnimFile(string file, XyObjectSpace.XyObject obj, int animSet, bool animFix)
    {
        string readStr;
        ALLETIX.Alletix.Instance.StartTimer(ALLETIX.XyTimerType.TimeLoadingTextures);
        byte[] barray;
        if (obj.animPack != null)
        {
            barray = obj.animPack;
            curPos = obj.curAnimPackPos;
        }
        else
        {
            string f2 = file + "V2";
            if (!File.Exists(f2))
                return false;


            FileStream fs2 = File.OpenRead(f2);
            ALLETIX.Alletix.Instance.EndTimer(ALLETIX.XyTimerType.TimeLoadingTextures);
            ALLETIX.Alletix.Instance.StartTimer(ALLETIX.XyTimerType.TimeInitingBuffer);
            long l = fs2.Length;

            barray = new byte[(int)l];
            fs2.Read(barray, 0, (int)l);
            fs2.Close();
            // The bytes read from the file are kept in obj.animBytes at slot curAnim, and the slot
            // index then advances, so animBytes needs room at that index.
            obj.animBytes[obj.curAnim] = barray;
            obj.curAnim++;
            ALLETIX.Alletix.Instance.EndTimer(ALLETIX.XyTimerType.TimeInitingBuffer);
            curPos = 0;
        }
        ALLETIX.Alletix.Instance.StartTimer(ALLETIX.XyTimerType.TimeInitingBuffer);

        // As on the text path, the container and a 100-slot set array are created on first use.
        if (obj.animContainer == null)
            obj.animContainer = new XyObjectSpace.XyAnimContainer();
        if (obj.animContainer.animSets == null)
            obj.animContainer.animSets = new XyAnimSpace.XyBoneAnimKeySet[100];
        obj.animContainer.animSets[animSet] = new XyAnimSpace.XyBoneAnimKeySet();

        // Skips 10 bytes, the 9 characters of "NbrBones=" plus its length byte. readStr is
        // assigned, but the skip is the literal 10.
        readStr = "NbrBones="; curPos += (10);
        obj.animContainer.animSets[animSet].nbrBones = GetIntFromBArray(barray, ref curPos);
        // Skips 10 bytes for the 9-character label "NbrFrmes=" plus its length byte.
        readStr = "NbrFrmes="; curPos += (10);

        obj.animContainer.animSets[animSet].nbrFrames = GetIntFromBArray(barray, ref curPos);

        obj.animContainer.animSets[animSet].frames = new XyAnimSpace.XyBoneAnimFrame[obj.animContainer.animSets[animSet].nbrFrames];
        for (int animFrameCount = 0; animFrameCount < obj.animContainer.animSets[animSet].nbrFrames; animFrameCount++)
        {
            obj.animContainer.animSets[animSet].frames[animFrameCount].keys = new XyAnimSpace.XyBoneAnimKey[obj.animContainer.animSets[animSet].nbrBones];
            // Skips 6 bytes for "Frame" and its length byte, once per frame. Then follow 7 floats,
            // 28 bytes, per bone.
            readStr = "Frame"; curPos += (6);
            for (int i = 0; i < obj.animContainer.animSets[animSet].nbrBones; i++)
            {
                obj.animContainer.animSets[animSet].frames[animFrameCount].keys[i].pos.X = GetFloatFromBArray(barray, ref curPos);
                obj.animContainer.animSets[animSet].frames[animFrameCount].keys[i].pos.Y = GetFloatFromBArray(barray, ref curPos);
                obj.animContainer.animSets[animSet].frames[animFrameCount].keys[i].pos.Z = GetFloatFromBArray(barray, ref curPos);
                obj.animContainer.animSets[animSet].frames[animFrameCount].keys[i].rot.X = GetFloatFromBArray(barray, ref curPos);
                obj.animContainer.animSets[animSet].frames[animFrameCount].keys[i].rot.Y = GetFloatFromBArray(barray, ref curPos);
                obj.animContainer.animSets[animSet].frames[animFrameCount].keys[i].rot.Z = GetFloatFromBArray(barray, ref curPos);
                obj.animContainer.animSets[animSet].frames[animFrameCount].keys[i].rot.W = GetFloatFromBArray(barray, ref curPos);
            }

        }
        // AnimFix and the hit data setup run the same way as on the text path.
        if (animFix)
            obj.animContainer.animSets[animSet].AnimFix();

        obj.animContainer.animSets[animSet].hitData.Init();
        obj.animContainer.animSets[animSet].hitData.Reset();

        ALLETIX.Alletix.Instance.EndTimer(ALLETIX.XyTimerType.TimeInitingBuffer);
        // Storing curPos lets the next call continue in the pack right after this set.
        if (obj.animPack != null)
        {
            obj.curAnimPackPos = curPos;
        }
        return true;
    }
}
