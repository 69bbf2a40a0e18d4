using System.IO;
using System.Text;
using UnityEngine;

namespace Swift.Infra.Network.Packet
{
    /// <summary>
    /// Builds one packet: a code and a little-endian payload (strings as BinaryWriter writes them:
    /// 7-bit length prefix, UTF-8). On the wire a packet is one frame: int32 length of what follows,
    /// uint32 code, payload.
    /// </summary>
    public class Writer
    {
        /// <summary>Game packet groups set PACKET_TYPE_BASE; the play (client to client) group adds PACKET_TYPE_CLIENT, so BASE|CLIENT is Code.HiCode.Play.</summary>
        public const uint PACKET_TYPE_BASE = 0x00040000;
        public const uint PACKET_TYPE_CLIENT = 0x00020000;

        private readonly MemoryStream stream = new MemoryStream();
        private readonly BinaryWriter writer;

        public Writer(uint code)
        {
            Code = code;
            writer = new BinaryWriter(stream, Encoding.UTF8);
        }

        public uint Code { get; private set; }

        public void Write(long value) { writer.Write(value); }
        public void Write(ulong value) { writer.Write(value); }
        public void Write(int value) { writer.Write(value); }
        public void Write(uint value) { writer.Write(value); }
        public void Write(short value) { writer.Write(value); }
        public void Write(ushort value) { writer.Write(value); }
        public void Write(byte value) { writer.Write(value); }
        public void Write(bool value) { writer.Write(value); }
        public void Write(float value) { writer.Write(value); }
        public void Write(string value) { writer.Write(value ?? string.Empty); }

        /// <summary>Appends raw bytes with no length; the reader takes them as the rest of the packet.</summary>
        public void write(byte[] data) { writer.Write(data); }

        /// <summary>The whole frame; a writer can be framed again for a resend.</summary>
        public byte[] ToFrame()
        {
            writer.Flush();
            int length = (int)stream.Length;
            var frame = new byte[8 + length];
            using (var w = new BinaryWriter(new MemoryStream(frame)))
            {
                w.Write(4 + length);
                w.Write(Code);
            }
            System.Buffer.BlockCopy(stream.GetBuffer(), 0, frame, 8, length);
            return frame;
        }

        public static void WriteVector3(BinaryWriter w, Vector3 v)
        {
            w.Write(v.x);
            w.Write(v.y);
            w.Write(v.z);
        }

        public static void WriteQuaternion(BinaryWriter w, Quaternion q)
        {
            w.Write(q.x);
            w.Write(q.y);
            w.Write(q.z);
            w.Write(q.w);
        }

        /// <summary>Local rotation, then position (Reader.ReadTransform and the marionette readers take them in that order).</summary>
        public static void WriteTransform(BinaryWriter w, Transform t)
        {
            WriteQuaternion(w, t.localRotation);
            WriteVector3(w, t.position);
        }
    }
}
