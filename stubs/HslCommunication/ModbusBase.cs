// Stand-in for HslCommunication written for this project from its calls: Modbus requests shared by RTU and TCP.
using System;
using System.Linq;

namespace HslCommunication.ModBus {

    public abstract class ModbusRequestBase {
        public byte Station { get; set; } = 1;
        public bool AddressStartWithZero { get; set; } = true;
        /// <summary>
        /// Nothing in this stub reads this flag. In the library it sets the byte order of
        /// characters in string reads and writes, and this stub has no string methods.
        /// </summary>
        public bool IsStringReverse { get; set; }

        // Sends one PDU to Station and returns the reply PDU (function code first).
        protected abstract OperateResult<byte[]> Request(byte[] pdu);

        OperateResult<byte[]> Call(byte fc, string address, int count, byte[] tail) {
            try {
                // Only a plain decimal register number parses here. The library also accepts
                // addresses with leading parameters such as "s=2;100", but here they throw inside
                // the try and come back as a failed result.
                int a = int.Parse(address) - (AddressStartWithZero ? 0 : 1);
                byte[] pdu = new byte[] { fc, (byte)(a >> 8), (byte)a, (byte)(count >> 8), (byte)count }.Concat(tail ?? new byte[0]).ToArray();
                var r = Request(pdu);
                if (!r.IsSuccess) return r;
                if (r.Content.Length >= 2 && r.Content[0] == (fc | 0x80)) return new OperateResult<byte[]>("Modbus exception " + r.Content[1]);
                if (r.Content.Length < 2 || r.Content[0] != fc) return new OperateResult<byte[]>("Unexpected reply");
                return OperateResult<byte[]>.Ok(r.Content.RemoveBegin(fc <= 4 ? 2 : 1));
            } catch (Exception e) {
                return new OperateResult<byte[]>(e.Message);
            }
        }

        static OperateResult<T> Map<T>(OperateResult<byte[]> r, int need, Func<byte[], T> f) =>
            !r.IsSuccess ? new OperateResult<T>(r.Message) : r.Content.Length < need ? new OperateResult<T>("Reply too short") : OperateResult<T>.Ok(f(r.Content));

        OperateResult<bool[]> ReadBits(byte fc, string address, ushort length) =>
            Map(Call(fc, address, length, null), (length + 7) / 8, d => Enumerable.Range(0, length).Select(i => (d[i / 8] >> (i % 8) & 1) == 1).ToArray());

        public OperateResult<bool[]> ReadCoil(string address, ushort length) => ReadBits(1, address, length);
        public OperateResult<bool> ReadCoil(string address) => First(ReadCoil(address, 1));
        public OperateResult<bool[]> ReadDiscrete(string address, ushort length) => ReadBits(2, address, length);
        public OperateResult<bool> ReadDiscrete(string address) => First(ReadDiscrete(address, 1));

        public OperateResult<ushort[]> ReadUInt16(string address, ushort length) =>
            Map(Call(3, address, length, null), length * 2, d => Enumerable.Range(0, length).Select(i => (ushort)(d[i * 2] << 8 | d[i * 2 + 1])).ToArray());
        public OperateResult<ushort> ReadUInt16(string address) => First(ReadUInt16(address, 1));

        static OperateResult<T> First<T>(OperateResult<T[]> r) => r.IsSuccess ? OperateResult<T>.Ok(r.Content[0]) : new OperateResult<T>(r.Message);

        static OperateResult Done(OperateResult<byte[]> r) => r.IsSuccess ? OperateResult.Ok() : new OperateResult(r.Message);

        // FC05: the value field is FF00 for on, 0000 for off.
        public OperateResult Write(string address, bool value) => Done(Call(5, address, value ? 0xFF00 : 0, null));

        public OperateResult Write(string address, bool[] values) {
            byte[] bits = new byte[(values.Length + 7) / 8];
            for (int i = 0; i < values.Length; i++) if (values[i]) bits[i / 8] |= (byte)(1 << (i % 8));
            return Done(Call(15, address, values.Length, new[] { (byte)bits.Length }.Concat(bits).ToArray()));
        }

        public OperateResult Write(string address, ushort[] values) =>
            Done(Call(16, address, values.Length, new[] { (byte)(values.Length * 2) }.Concat(values.SelectMany(v => new[] { (byte)(v >> 8), (byte)v })).ToArray()));

        // Each int takes two registers, high word first.
        public OperateResult Write(string address, int[] values) =>
            Write(address, values.SelectMany(v => new[] { (ushort)(v >> 16), (ushort)v }).ToArray());
    }
}
