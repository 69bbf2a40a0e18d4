/*
 * Reads one packet's payload as little-endian values through a BinaryReader over a read-only slice
 * of a byte array. A packet comes either from a received buffer or from a Writer, whose frame is
 * read again without its header so that a built packet can be read back locally. The typed Read
 * overloads check Remaining first and never throw on short input, while the static Vector3,
 * Quaternion and Transform readers work on a bare BinaryReader and do no such check.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;

namespace Swift.Infra.Network.Packet
{
    /// <summary>
    /// One received packet: its code and payload. Each Read returns false, leaving the default,
    /// when the payload has too few bytes left.
    /// </summary>
    public class Reader
    {
        private readonly BinaryReader reader;

        public Reader(uint code, byte[] payload, int offset, int count)
        {
            Code = code;
            reader = new BinaryReader(new MemoryStream(payload, offset, count, false), Encoding.UTF8);
        }

        public Reader(Writer writer)
        {
            var frame = writer.ToFrame();
            Code = writer.Code;
            // A frame starts with an int32 length and the uint32 code, 8 bytes in all, so the
            // payload begins at offset 8; a 20-byte frame gives 12 payload bytes.
            reader = new BinaryReader(new MemoryStream(frame, 8, frame.Length - 8, false), Encoding.UTF8);
        }

        public uint Code { get; private set; }

        /// <summary>
        /// The stream covers only the given slice, so its Length is the slice's count and Position
        /// counts from the start of the slice.
        /// </summary>
        public int Remaining { get { return (int)(reader.BaseStream.Length - reader.BaseStream.Position); } }

        public bool Read(out long value) { bool r = Remaining >= 8; value = r ? reader.ReadInt64() : 0; return r; }
        public bool Read(out ulong value) { bool r = Remaining >= 8; value = r ? reader.ReadUInt64() : 0; return r; }
        public bool Read(out int value) { bool r = Remaining >= 4; value = r ? reader.ReadInt32() : 0; return r; }
        public bool Read(out uint value) { bool r = Remaining >= 4; value = r ? reader.ReadUInt32() : 0; return r; }
        public bool Read(out short value) { bool r = Remaining >= 2; value = r ? reader.ReadInt16() : (short)0; return r; }
        public bool Read(out ushort value) { bool r = Remaining >= 2; value = r ? reader.ReadUInt16() : (ushort)0; return r; }
        public bool Read(out byte value) { bool r = Remaining >= 1; value = r ? reader.ReadByte() : (byte)0; return r; }
        /// <summary>
        /// The &amp;&amp; skips ReadBoolean when no byte is left, so value comes out false.
        /// </summary>
        public bool Read(out bool value) { bool r = Remaining >= 1; value = r && reader.ReadBoolean(); return r; }
        public bool Read(out float value) { bool r = Remaining >= 4; value = r ? reader.ReadSingle() : 0f; return r; }

        public bool Read(out string value)
        {
            // ReadString throws when the length prefix or the text runs past the end; going back
            // to start leaves the payload as it was before the failed read.
            long start = reader.BaseStream.Position;
            try
            {
                value = reader.ReadString();
                return true;
            }
            catch (Exception)
            {
                reader.BaseStream.Position = start;
                value = string.Empty;
                return false;
            }
        }

        /// <summary>Appends the rest of the payload (bytes written with Writer.write) to stream; false when nothing is left.</summary>
        public bool Read(MemoryStream stream)
        {
            int count = Remaining;
            if (count <= 0)
                return false;
            stream.Write(reader.ReadBytes(count), 0, count);
            return true;
        }

        /// <summary>
        /// These read 12, 16 and 28 bytes with no check and throw at the end of the stream.
        /// </summary>
        public static void ReadVector3(BinaryReader r, ref Vector3 v)
        {
            v.x = r.ReadSingle();
            v.y = r.ReadSingle();
            v.z = r.ReadSingle();
        }

        public static void ReadQuaternion(BinaryReader r, ref Quaternion q)
        {
            q.x = r.ReadSingle();
            q.y = r.ReadSingle();
            q.z = r.ReadSingle();
            q.w = r.ReadSingle();
        }

        public static void ReadTransform(BinaryReader r, Transform t)
        {
            Quaternion rotation = Quaternion.identity;
            Vector3 position = Vector3.zero;
            ReadQuaternion(r, ref rotation);
            ReadVector3(r, ref position);
            t.localRotation = rotation;
            t.position = position;
        }
    }
}
