// Stand-in for a FENTAVEX device (C, GX, Nemo coupler or M master/slaves/gateway), written for this project.
// It holds the device as plain data from <series>.json beside it and computes every reply from that state.
// C/GX/Nemo: Fentavex frames [slot][fc][cmd][len LE][payload][crc16] over serial.
// M: Modbus RTU (+ ASCII commands) over serial, Modbus TCP on <ip>:2502 and <ip>:502.
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

static class Program
{
    public static readonly object Lock = new object();

    static int Main(string[] args)
    {
        string Arg(string n) { int i = Array.IndexOf(args, n); return i >= 0 && i + 1 < args.Length ? args[i + 1] : null; }
        string series = Arg("--series"), serial = Arg("--serial"), tcp = Arg("--tcp");
        if (series == null) { Console.Error.WriteLine("usage: FentavexDevice.exe --series C|GX|Nemo|M [--serial /tmp/ttyFTX1] [--tcp 127.0.0.1] [--json file]"); return 2; }
        string json = Arg("--json") ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, series.ToLowerInvariant() + ".json");
        Func<byte[], byte[]> handle;
        if (series.ToUpperInvariant() == "M")
        {
            var m = new MDevice(json);
            handle = m.Serial;
            if (tcp != null)
                foreach (int port in new[] { 2502, 502 })
                {
                    var l = new TcpListener(IPAddress.Parse(tcp), port);
                    l.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                    l.Start();
                    new Thread(() => { for (;;) { var c = l.AcceptTcpClient(); new Thread(() => m.Tcp(c)) { IsBackground = true }.Start(); } }) { IsBackground = true }.Start();
                }
        }
        else handle = new FxDevice(json).Handle;
        Console.WriteLine("FentavexDevice " + series + (tcp != null ? " on tcp " + tcp + ":2502/502" : "") + (serial == null ? ", ready" : ""));
        if (serial != null) SerialLoop(serial, handle);
        else Thread.Sleep(Timeout.Infinite);
        return 0;
    }

    // Reads a request until 20 ms of silence, answers in one write; reopens the port after an error.
    static void SerialLoop(string name, Func<byte[], byte[]> handle)
    {
        for (;;)
        {
            try
            {
                using (var sp = new SerialPort(name, 115200))
                {
                    sp.Open();
                    sp.ReadTimeout = 20;
                    Console.WriteLine("ready on " + name);
                    var buf = new byte[4096];
                    var req = new List<byte>();
                    for (;;)
                    {
                        try { int n = sp.Read(buf, 0, buf.Length); req.AddRange(buf.Take(n)); }
                        catch (TimeoutException)
                        {
                            if (req.Count == 0) continue;
                            byte[] r;
                            lock (Lock) r = handle(req.ToArray());
                            req.Clear();
                            if (r != null) sp.Write(r, 0, r.Length);
                        }
                    }
                }
            }
            catch (Exception e) { Console.Error.WriteLine(e); Thread.Sleep(300); }
        }
    }

    public static ushort Crc16(byte[] d, int n)
    {
        ushort crc = 0xFFFF;
        for (int i = 0; i < n; i++) { crc ^= d[i]; for (int b = 0; b < 8; b++) crc = (ushort)((crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1); }
        return crc;
    }

    public static byte[] WithCrc(byte[] d) { ushort c = Crc16(d, d.Length); return d.Concat(new[] { (byte)c, (byte)(c >> 8) }).ToArray(); }

    // Strips and checks the trailing CRC; null when it does not match.
    public static byte[] CheckCrc(byte[] f) => f.Length > 2 && Crc16(f, f.Length - 2) == (f[f.Length - 2] | f[f.Length - 1] << 8) ? f.Take(f.Length - 2).ToArray() : null;

    public static byte[] Hex(string s) { s = s.Replace(" ", ""); return Enumerable.Range(0, s.Length / 2).Select(i => Convert.ToByte(s.Substring(i * 2, 2), 16)).ToArray(); }

    public static byte[] Ascii(string s, int n, byte pad) { var b = Enumerable.Repeat(pad, n).ToArray(); var a = Encoding.ASCII.GetBytes(s ?? ""); Array.Copy(a, b, Math.Min(n, a.Length)); return b; }

    public static uint Crc32(IEnumerable<byte> data)
    {
        uint crc = 0xFFFFFFFF;
        foreach (byte x in data) { crc ^= x; for (int b = 0; b < 8; b++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1; }
        return ~crc;
    }
}

// C, GX and Nemo: a coupler (slot 0) and its slot modules.
class FxDevice
{
    class Module { public JObject J; public byte Slot, SlaveID; public uint Address; public byte[] Fw; public bool Update, ImageOk; public byte[] Header; public SortedDictionary<int, byte[]> Blocks = new SortedDictionary<int, byte[]>(); }

    readonly JObject m_Cfg;
    List<Module> m_Modules;
    Dictionary<string, byte[]> m_Store;
    bool m_Paired;

    public FxDevice(string json) { m_Cfg = JObject.Parse(File.ReadAllText(json)); Load(); }

    // Device state from the JSON file (start and factory reset).
    void Load()
    {
        m_Modules = new List<Module>();
        m_Store = new Dictionary<string, byte[]>();
        foreach (JObject j in m_Cfg["modules"])
        {
            var m = new Module { J = j, Slot = (byte)j["slot"], SlaveID = (byte)j["slot"], Fw = Version((string)j["fw"]) };
            m_Modules.Add(m);
            LoadStore(m);
        }
        m_Paired = (bool?)m_Cfg["paired"] ?? true;
    }

    // One module's settings from the JSON file (its own factory reset)
    void LoadStore(Module m)
    {
        foreach (var k in m_Store.Keys.Where(k => k.StartsWith(Key(m.Slot, ""))).ToList()) m_Store.Remove(k);
        foreach (var p in (JObject)m.J["store"] ?? new JObject())
            m_Store[Key(m.Slot, p.Key)] = Program.Hex((string)p.Value);
    }

    static string Key(byte slot, string cmd) => slot.ToString("X2") + ":" + cmd.ToUpperInvariant();

    // "1.2.3.A" -> the 4 bytes the library shows as b3.b2.b1.(char)b0
    static byte[] Version(string v) { var s = v.Split('.'); return new[] { (byte)s[3][0], byte.Parse(s[2]), byte.Parse(s[1]), byte.Parse(s[0]) }; }

    int Sel(string kind, byte cmd) => (int?)m_Cfg[kind]?[cmd.ToString("X2")] ?? 0;

    public byte[] Handle(byte[] raw)
    {
        var f = Program.CheckCrc(raw);
        if (f == null || f.Length < 5) return null;
        byte slot = f[0], fc = f[1], cmd = f[2];
        var p = f.Skip(5).Take(f[3] | f[4] << 8).ToArray();
        var m = m_Modules.FirstOrDefault(x => x.Slot == slot);
        if (m == null) return null;
        byte[] r = fc == 0x03 ? Read(m, cmd, p) : fc == 0x10 ? Write(m, cmd, p) : null;
        if (r == null) return null;
        return Program.WithCrc(new byte[] { slot, fc, cmd, (byte)r.Length, (byte)(r.Length >> 8) }.Concat(r).ToArray());
    }

    byte[] Get(byte slot, byte cmd, byte[] sel)
    {
        string k = Key(slot, cmd.ToString("X2")) + (sel.Length > 0 ? "/" + BitConverter.ToString(sel).Replace("-", "") : "");
        return m_Store.TryGetValue(k, out var v) ? v : new byte[0];
    }

    byte Running => Get(0, 0x63, new byte[0]).FirstOrDefault();

    byte[] Read(Module m, byte cmd, byte[] p)
    {
        switch (cmd)
        {
            case 0x60: return new byte[] { (byte)(m_Paired ? 0x81 : 0x00) };
            case 0x61:
                return m_Modules.Where(x => x.Slot != 0).SelectMany(x => new[] { x.SlaveID, (byte)((int?)x.J["group"] ?? 0) }
                    .Concat(BitConverter.GetBytes(Convert.ToUInt16((string)x.J["type"], 16))).Concat(BitConverter.GetBytes((uint)x.J["serial"])).Concat(BitConverter.GetBytes(x.Address))).ToArray();
            case 0x92:
                var j = m.J;
                return Program.Ascii((string)j["series"], 10, 0x20).Concat(BitConverter.GetBytes(Convert.ToUInt16((string)j["type"], 16))).Concat(m.Fw).Concat(Version((string)j["boot"]))
                    .Concat(new[] { (byte)j["year"], (byte)j["week"] }).Concat(BitConverter.GetBytes((ushort)j["serial"])).Concat(new[] { (byte)((string)j["hw"])[0], Convert.ToByte(((string)j["hw"]).Substring(1), 16) }).ToArray();
            case 0x93: // status bits (top nibble 8 = boot, 4 = application; low byte the state: 4 = polling while running, 5 = idle) + the stored error flags (bit 0 = no error)
                return BitConverter.GetBytes((m.Update ? 0x80000000u : 0x40000000u) | (Running != 0 ? 4u : 5u)).Concat(Get(m.Slot, 0x93, new byte[0])).ToArray();
            case 0x67: return new byte[1].Concat(Get(p.FirstOrDefault(), 0xA6, new byte[0])).ToArray(); // polling status flags (none set) + the slot's I/O data
            case 0x68: return m_Modules.Where(x => x.Slot != 0 || m_Modules.Count == 1).SelectMany(x => Get(x.Slot, 0xA6, new byte[0])).ToArray();
            case 0x6A: return Get(m.Slot, 0xA6, new byte[0]).Take((int?)m.J["inputs"] ?? 0).ToArray(); // Nemo online I/O: the inputs, the first bytes of its I/O data
            case 0x70: return new byte[] { (byte)(m.Update ? 0x81 : 0x00) };
            case 0x73: return new byte[] { (byte)(m.ImageOk ? 0x81 : 0x00) };
            case 0xC4: // sub-module types: type LE + function code per configured sub-slot, after one count byte
                var subs = m_Store.Where(e => e.Key.StartsWith(Key(p.FirstOrDefault(), "C1") + "/")).Select(e => e.Value).ToList();
                return new[] { (byte)subs.Count }.Concat(subs.SelectMany(s => new[] { s[1], s[2], s[4] })).ToArray();
            case 0xC5: return Get(p.FirstOrDefault(), 0xC5, new byte[0]); // sub-module sizes of the slot in the request
            default: return Get(m.Slot, cmd, p.Take(Sel("selStrip", cmd) + Sel("selKeep", cmd)).ToArray());
        }
    }

    byte[] Write(Module m, byte cmd, byte[] p)
    {
        byte ok = 0x81;
        switch (cmd)
        {
            case 0x60: // addressing: slaves numbered in slot order, addresses = running I/O byte offset
                uint addr = 0;
                foreach (var x in m_Modules.Where(x => x.Slot != 0)) { x.SlaveID = x.Slot; x.Address = addr; addr += (uint)Get(x.Slot, 0xA6, new byte[0]).Length; }
                m_Paired = true;
                break;
            case 0x98: if (m.Slot == 0) Load(); else LoadStore(m); break; // the coupler resets the device, a slot only its module
            case 0x6A: m_Store[Key(m.Slot, "A6")] = Get(m.Slot, 0xA6, new byte[0]).Take((int?)m.J["inputs"] ?? 0).Concat(p).ToArray(); break; // the outputs, after the inputs
            case 0x95: case 0xA9: break;
            case 0xC2: foreach (var k in m_Store.Keys.Where(k => k.StartsWith(Key(m.Slot, "C1") + "/")).ToList()) m_Store.Remove(k); break;
            case 0x70: m.Update = true; m.ImageOk = false; m.Blocks.Clear(); m.Header = null; break;
            case 0x71: if (!m.Update || p.Length != 14) ok = 0; else m.Header = p; break;
            case 0x72: if (!m.Update || p.Length < 34) ok = 0; else m.Blocks[p[0] | p[1] << 8] = p.Skip(2).Take(32).ToArray(); break;
            case 0x73: // the CRC given in the header (image bytes 8-11) against CRC-32 of the image after its 32-byte header, 0xFF padding trimmed
                var img = m.Blocks.Values.SelectMany(b => b).Skip(32).ToList();
                while (img.Count > 0 && img[img.Count - 1] == 0xFF) img.RemoveAt(img.Count - 1);
                m.ImageOk = m.Update && m.Header != null && BitConverter.ToUInt32(m.Header, 0) == Program.Crc32(img);
                ok = (byte)(m.ImageOk ? 0x81 : 0x00);
                break;
            case 0x75: ok = (byte)(m.Update ? 0x81 : 0x00); break;
            case 0x97: // run the new firmware: its version is image bytes 4-7 (the program's FirmCrossVerDetect reads it there)
                if (m.ImageOk) m.Fw = m.Header.Skip(8).Take(4).ToArray();
                m.Update = m.ImageOk = false;
                break;
            default:
                int strip = Sel("selStrip", cmd), keep = Sel("selKeep", cmd), n = strip + keep;
                string k2 = Key(m.Slot, cmd.ToString("X2")) + (n > 0 ? "/" + BitConverter.ToString(p.Take(n).ToArray()).Replace("-", "") : "");
                m_Store[k2] = p.Skip(strip).ToArray();
                break;
        }
        return new[] { ok };
    }
}

// M series: master (MS), slaves and gateway, each a unit with a register memory.
class MDevice
{
    class Unit { public JObject J; public byte Id; public string Role; public Dictionary<int, ushort> R = new Dictionary<int, ushort>(); public int Block; public byte[] Img; public uint Sum; public byte[] Head; public List<byte> Data; }

    readonly List<Unit> m_Units = new List<Unit>();
    bool m_Iap;
    uint m_IapSum;
    byte[] m_Flash; // the master's image, by byte address

    public MDevice(string json)
    {
        foreach (JObject j in JObject.Parse(File.ReadAllText(json))["units"])
        {
            var u = new Unit { J = j, Id = (byte)j["id"], Role = (string)j["role"] };
            // product info block 0x8000..0x801B, alive register 0x4000
            var pi = Program.Ascii((string)j["series"], 4, 0x20).Concat(BE(Convert.ToUInt16((string)j["type"], 16))).Concat(new[] { (byte)j["year"], (byte)j["week"] })
                .Concat(BE((ushort)j["serial"])).Concat(Program.Ascii((string)j["fw"], 4, 0x30)).Concat(Program.Hex((string)j["hw"]))
                .Concat(Program.Ascii((string)j["company"], 6, 0x20)).Concat(new byte[14]).Concat(Program.Ascii((string)j["name"], 10, 0xFF)).Concat(new byte[10]).ToArray();
            for (int i = 0; i < 28; i++) u.R[0x8000 + i] = (ushort)(pi[2 * i] << 8 | pi[2 * i + 1]);
            u.R[0x4000] = u.Id;
            foreach (var p in (JObject)j["regs"] ?? new JObject())
            {
                var b = Program.Hex((string)p.Value);
                for (int i = 0; i < b.Length / 2; i++) u.R[Convert.ToInt32(p.Key, 16) + i] = (ushort)(b[2 * i] << 8 | b[2 * i + 1]);
            }
            m_Units.Add(u);
        }
        // the master's slave table: count at 0x7000, then id and type per slave
        var ms = Master;
        var slaves = m_Units.Where(u => u.Role == "slave").ToList();
        ms.R[0x7000] = (ushort)slaves.Count;
        for (int i = 0; i < slaves.Count; i++) { ms.R[0x7000 + (i + 1) * 2] = slaves[i].Id; ms.R[0x7001 + (i + 1) * 2] = slaves[i].R[0x8002]; }
    }

    Unit Master => m_Units.First(u => u.Role == "master");

    static byte[] BE(ushort v) => new[] { (byte)(v >> 8), (byte)v };

    Unit Find(byte id) => id == 0 ? Master : m_Units.FirstOrDefault(u => u.Id == id);

    // Modbus RTU and the ASCII commands over serial
    public byte[] Serial(byte[] raw)
    {
        var f = Program.CheckCrc(raw);
        if (f == null || f.Length < 2) return null;
        string text = Encoding.ASCII.GetString(f);
        var ms = Master;
        switch (text)
        {
            case "UseUsb": case "UseBus": return Encoding.ASCII.GetBytes(text + "OK");
            case "CheckIAP": return Encoding.ASCII.GetBytes(m_Iap ? "IAPBlock" : "APPBlock");
            case "UseIAP": m_Iap = true; m_IapSum = 0; ms.R[0xFCCF] = 1; m_Flash = Enumerable.Repeat((byte)0xFF, 0x10000).ToArray(); return null; // update mode: the flash is erased
            case "WhoIsIt?":
                var r = ms.R;
                var who = Encoding.ASCII.GetBytes("WhoIsIt?OK ").Concat(Program.Ascii((string)ms.J["name"], 10, 0x20))
                    .Concat(new[] { 0x4000, 0x5002, 0x7000, 0x4001, 0x4002, 0x4003, 0x4004, 0x4005, 0x4006, 0x4007, 0x4008, 0x4009, 0x400A, 0x400B }.Select(a => (byte)Reg(ms, a)))
                    .Concat(new[] { 0x4003, 0x400A, 0x400B }.Select(a => (byte)(Reg(ms, a) >> 8))).Concat(new[] { (byte)Reg(ms, 0x4070) })
                    .Concat(BE(Reg(ms, 0x8005)).Concat(BE(Reg(ms, 0x8006))).Take(3)); // the running firmware version (product info)
                return who.ToArray(); // 42 bytes, read by position (no CRC)
        }
        if (f[1] == 0x46 && f.Length > 2 && Find(f[0]) is Unit su) return Program.WithCrc(new byte[] { f[0], 0x46, f[2], SlaveUpdate(su, f) });
        var u = m_Iap ? ms : Find(f[0]);
        if (u == null) return null;
        var pdu = Pdu(u, f.Skip(1).ToArray());
        return pdu == null ? null : Program.WithCrc(new[] { f[0] }.Concat(pdu).ToArray());
    }

    // Slave firmware update (0x46): 0x95 asks which image slot (0/1) runs, the program sends the other. 0x97 frames: [18..21] chunk
    // number and count (LE, XOR 0x78), [22] 0x74 header (its [32..35] CRC-32 of the slot image) or 0xF8 a 128-byte chunk at [24].
    // Status 3 = next, 4 = image complete with the right CRC (the slave then runs it: its first 4 bytes are the firmware version), 5 = CRC wrong.
    byte SlaveUpdate(Unit u, byte[] f)
    {
        if (f[2] == 0x95) return (byte)u.Block;
        if (f[2] != 0x97 || f.Length < 36) return 1;
        int n = (f[18] ^ 0x78) | (f[19] ^ 0x78) << 8, total = (f[20] ^ 0x78) | (f[21] ^ 0x78) << 8;
        if (f[22] == 0x74) { u.Img = new byte[total << 7]; u.Sum = BitConverter.ToUInt32(f, 32); return 3; }
        if (u.Img == null || f.Length < 152 || n < 1 || n > total) return 1;
        Array.Copy(f, 24, u.Img, (n - 1) << 7, 128);
        if (n < total) return 3;
        if (Program.Crc32(u.Img) != u.Sum) return 5;
        u.Block ^= 1;
        u.R[0x8005] = (ushort)(u.Img[0] << 8 | u.Img[1]);
        u.R[0x8006] = (ushort)(u.Img[2] << 8 | u.Img[3]);
        return 4;
    }

    // Modbus TCP: the MBAP header is echoed, the unit id picks gateway (0xFA), master or slave
    public void Tcp(TcpClient c)
    {
        using (c)
        using (var s = c.GetStream())
        {
            var h = new byte[7];
            try
            {
                for (;;)
                {
                    if (!ReadAll(s, h, 7)) return;
                    var pdu = new byte[(h[4] << 8 | h[5]) - 1];
                    if (!ReadAll(s, pdu, pdu.Length)) return;
                    byte[] r;
                    lock (Program.Lock) { var u = Find(h[6]); r = u == null ? new byte[] { (byte)(pdu[0] | 0x80), 0x0B } : Pdu(u, pdu); }
                    if (r == null) continue;
                    var a = h.Take(4).Concat(BE((ushort)(r.Length + 1))).Concat(new[] { h[6] }).Concat(r).ToArray();
                    s.Write(a, 0, a.Length);
                }
            }
            catch (Exception) { } // connection closed or request malformed: drop the connection
        }
    }

    static bool ReadAll(Stream s, byte[] b, int n)
    {
        for (int o = 0; o < n;) { int k = s.Read(b, o, n - o); if (k <= 0) return false; o += k; }
        return true;
    }

    static ushort Reg(Unit u, int a) => u.R.TryGetValue(a, out var v) ? v : (ushort)0;

    // FC03 / FC06 / FC16 on the unit's registers; writes with side effects on the IAP and status registers
    byte[] Pdu(Unit u, byte[] p)
    {
        if (p.Length < 5) return null;
        int addr = p[1] << 8 | p[2], qty = p[3] << 8 | p[4];
        if (u.Role == "gateway" && (Reg(u, 0xFA63) & 0x8000) != 0 && addr < 0x8000) return new byte[] { (byte)(p[0] | 0x80), 0x02 }; // the bootloader serves product info and update registers only
        switch (p[0])
        {
            case 0x03:
                if (m_Iap && addr == 0xFBBF) { u.R[addr] = (ushort)(m_IapSum >> 16); u.R[addr + 1] = (ushort)m_IapSum; }
                return new byte[] { 0x03, (byte)(qty * 2) }.Concat(Enumerable.Range(addr, qty).SelectMany(a => BE(Reg(u, a)))).ToArray();
            case 0x06: Store(u, addr, new[] { (ushort)qty }); return p.Take(5).ToArray();
            case 0x10:
                // the data actually sent is stored (GW SetIpAddress declares 8 registers and sends 4)
                Store(u, addr, Enumerable.Range(0, Math.Min(qty, (p.Length - 6) / 2)).Select(i => (ushort)(p[6 + 2 * i] << 8 | p[7 + 2 * i])).ToArray());
                return p.Take(5).ToArray();
            default: return new byte[] { (byte)(p[0] | 0x80), 0x01 };
        }
    }

    void Store(Unit u, int addr, ushort[] v)
    {
        ushort iap = Reg(u, 0xFA63);
        if (m_Iap && addr < 0xF000) // master image block: 8 words at a byte address of its flash, not its registers
        {
            for (int i = 0; i < v.Length; i++) { m_IapSum += v[i]; m_Flash[addr + 2 * i] = (byte)(v[i] >> 8); m_Flash[addr + 2 * i + 1] = (byte)v[i]; }
            return;
        }
        for (int i = 0; i < v.Length; i++) u.R[addr + i] = v[i];
        if (m_Iap && addr == 0xFAAF) // 'ZZ': checksum checked, the new image runs; its first 4 bytes are its firmware version
        {
            m_Iap = false;
            u.R[0x8005] = (ushort)(m_Flash[0] << 8 | m_Flash[1]);
            u.R[0x8006] = (ushort)(m_Flash[2] << 8 | m_Flash[3]);
        }
        if (u.Role == "master" && addr == 0x5001 && v[0] == 1)          // data effective: the 0x6000 block becomes the settings WhoIsIt reads
        {
            for (int i = 1; i < 12; i++) u.R[0x4000 + i] = Reg(u, 0x6000 + i);
            for (int i = 0; i < 3; i++) u.R[new[] { 0x4003, 0x400A, 0x400B }[i]] |= (ushort)(Reg(u, 0x600C + i) << 8);
            u.R[0x4070] = Reg(u, 0x600F);
        }
        if (u.Role != "gateway") return;
        // gateway IAP status 0xFA63: 0x8000 bootloader, 0x1 update mode, 0x2/0x4/0x8 image burning/done/checksum error (0x20/0x40/0x80: AP code at 0xFA62).
        // Leaving update mode runs a taken image (AP mode); without one the gateway stays in its bootloader.
        if (addr == 0xFA63) { u.R[0xFA63] = (v[0] & 1) != 0 ? (ushort)0x8001 : (iap & 0x44) != 0 || (iap & 0x8000) == 0 ? (ushort)0 : (ushort)(iap & ~1); u.Head = null; }
        if ((addr != 0xFA64 && addr != 0xFA62) || (iap & 1) == 0) return;
        int s = addr == 0xFA62 ? 4 : 0;
        if (u.Head == null) // header, 6 words of image bytes low byte first: data size u32, version 4 ASCII, CRC-32 of the data
        {
            u.Head = v.SelectMany(w => new[] { (byte)w, (byte)(w >> 8) }).ToArray();
            u.Data = new List<byte>();
            u.R[0xFA63] = (ushort)(0x8001 | 0x2 << s);
            return;
        }
        u.Data.AddRange(v.SelectMany(BE));
        int size = BitConverter.ToInt32(u.Head, 0);
        if (u.Data.Count < size) return;
        bool ok = Program.Crc32(u.Data.Take(size)) == BitConverter.ToUInt32(u.Head, 8);
        u.R[0xFA63] = (ushort)(0x8001 | (ok ? 0x4 : 0x8) << s);
        if (ok) { u.R[0x8005] = (ushort)(u.Head[4] << 8 | u.Head[5]); u.R[0x8006] = (ushort)(u.Head[6] << 8 | u.Head[7]); }
        u.Head = null;
    }
}
