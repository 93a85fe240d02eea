// Stand-in for the IC-1T temperature logger itself: answers CProtocolTrack's frames (synch, status, read
// samples, program) on the device end of the pseudo-terminal link, and writes its calibration table
// <adn>.data at start.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;

namespace IC1T
{
    internal static class Program
    {
        // Sensor: PT1000 with the program's own Callendar-Van Dusen constants (CConvertResistanceTemperature).
        const double CoefficientA = 3.90802001953125e-3, CoefficientB = -5.802000045776367e-7, Ro = 1000;
        // Oscillator: a VCO on the PT1000 fed at constant current, frequency count f = K * R over a 1 s gate
        // (about 33700..64400 for -40..160 C), so the table's interpolation in f is exact in resistance.
        const double K = 40, Gate = 1.0;
        const byte Refused = 119; // 'w'
        static readonly DateTime epoch = new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Local);

        static ushort adn = 1234, firmware = 0x0102, birthday = 7745, battery = 0x033C;
        static uint start, battery_time_before;
        static ushort rate, samples;
        static string id = "";
        static bool[] read_flags = new bool[0];
        static bool verbose;

        static int Main(string[] args)
        {
            List<string> paths = new List<string>();
            double ago = -1;
            ushort rate_opt = 10, samples_opt = 360;
            string id_opt = "STERIL-121";
            CultureInfo inv = CultureInfo.InvariantCulture;
            try
            {
                for (int i = 0; i < args.Length; i++)
                {
                    string a = args[i];
                    if (a == "--verbose") { verbose = true; continue; }
                    if (!a.StartsWith("--")) { paths.Add(a); continue; }
                    string v = args[++i];
                    switch (a)
                    {
                        case "--adn": adn = ushort.Parse(v); break;
                        case "--firmware":
                            string[] p = v.Split('.');
                            firmware = (ushort)((byte.Parse(p[0]) << 8) | (p.Length > 1 ? byte.Parse(p[1]) : 0)); break;
                        case "--birthday": birthday = ushort.Parse(v); break;
                        case "--battery": battery = EncodeBattery(double.Parse(v, inv)); break;
                        case "--start-ago": ago = double.Parse(v, inv); break;
                        case "--rate": rate_opt = ushort.Parse(v); break;
                        case "--samples": samples_opt = ushort.Parse(v); break;
                        case "--id": id_opt = v; break;
                        default: throw new ArgumentException(a);
                    }
                }
                if (paths.Count != 2 || rate_opt == 0 || samples_opt == 0) throw new ArgumentException();
            }
            catch (Exception)
            {
                Console.Error.WriteLine("usage: mono IC1T.exe DEVICE_TTY CALIBRATION_FOLDER [--adn N] [--firmware 1.02] " +
                    "[--birthday DAYS_SINCE_2000] [--battery 3.60] [--start-ago S [--rate S] [--samples N] [--id NAME]] [--verbose]");
                return 2;
            }
            if (ago >= 0)
            {
                start = (uint)Math.Max(0, Now() - ago);
                rate = rate_opt; samples = samples_opt; id = id_opt.Length > 16 ? id_opt.Substring(0, 16) : id_opt;
                read_flags = new bool[samples];
            }
            WriteCalibration(paths[1]);

            try { Process.Start(new ProcessStartInfo("stty", "-F \"" + paths[0] + "\" raw -echo") { UseShellExecute = false }).WaitForExit(); }
            catch (Exception) { }
            FileStream input = new FileStream(paths[0], FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 256);
            FileStream output = new FileStream(paths[0], FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 256);
            Console.WriteLine("IC1T ready on " + paths[0] + ", adn " + adn);

            // The reader thread feeds the bytes; the loop below builds frames, refusing once a
            // partial frame or an unknown command with what follows it, after a 100 ms gap.
            BlockingCollection<int> bytes = new BlockingCollection<int>();
            Thread reader = new Thread(() =>
            {
                byte[] b = new byte[256];
                int n;
                try { while ((n = input.Read(b, 0, b.Length)) > 0) for (int i = 0; i < n; i++) bytes.Add(b[i]); }
                catch (IOException) { }
                bytes.CompleteAdding();
            });
            reader.IsBackground = true;
            reader.Start();

            List<byte> frame = new List<byte>();
            int c;
            while (!bytes.IsCompleted)
            {
                if (!bytes.TryTake(out c, frame.Count > 0 ? 100 : -1))
                {
                    if (frame.Count > 0) Send(output, Refuse(Length(frame[0]) == 0 ? "unknown command " + frame[0] : "truncated frame"));
                    frame.Clear();
                    continue;
                }
                frame.Add((byte)c);
                int need = Length(frame[0]);
                int n = frame.Count;
                bool whole = n == need && CrcOk(frame, 0, n);
                if (!whole && n >= 3 && frame[n - 3] == 'S' && CrcOk(frame, n - 3, 3))
                {   // synch: drops the half-received frame
                    Log("S synch, dropped " + (n - 3) + " bytes");
                    Send(output, new byte[] { (byte)'S' });
                    frame.Clear();
                }
                else if (n == need)
                {
                    Send(output, whole ? Answer(frame.ToArray()) : Refuse("bad CRC"));
                    frame.Clear();
                }
            }
            return 0;
        }

        static int Length(byte command)
        {
            switch ((char)command)
            {
                case 'S': case 'I': return 3;
                case 'R': return 6;
                case 'P': return 29;
            }
            return 0;
        }

        static byte[] Answer(byte[] f)
        {
            List<byte> r = new List<byte>();
            r.Add(f[0]);
            switch ((char)f[0])
            {
                case 'S':
                    Log("S synch");
                    break;
                case 'I':
                    uint stored = Stored(), battery_time = battery_time_before + Logged();
                    bool all_read = samples > 0 && stored == samples && Array.TrueForAll(read_flags, x => x);
                    ushort[] words = { battery, adn, (ushort)battery_time, (ushort)(battery_time >> 16), (ushort)stored, rate,
                        firmware, birthday, (ushort)start, (ushort)(start >> 16), (ushort)(all_read ? 1 : 0) };
                    foreach (ushort w in words) r.AddRange(BitConverter.GetBytes(w));
                    byte[] name = new byte[16];
                    Encoding.ASCII.GetBytes(id, 0, id.Length, name, 0);
                    r.AddRange(name);
                    Log("I status: " + stored + "/" + samples + " stored, read flag " + words[10]);
                    break;
                case 'R':
                    int first = BitConverter.ToUInt16(f, 1), count = f[3];
                    if (count < 1 || count > 64 || first + count > Stored()) return Refuse("R " + first + "+" + count + " out of range");
                    for (int i = first; i < first + count; i++)
                    {
                        r.AddRange(BitConverter.GetBytes(Sample(i)));
                        read_flags[i] = true;
                    }
                    Log("R samples " + first + ".." + (first + count - 1));
                    break;
                case 'P':
                    ushort new_rate = BitConverter.ToUInt16(f, 5), new_samples = BitConverter.ToUInt16(f, 7);
                    if (new_rate == 0 || new_samples == 0) return Refuse("P with rate or samples 0");
                    battery_time_before += Logged();
                    start = BitConverter.ToUInt32(f, 1);
                    rate = new_rate; samples = new_samples; battery = BitConverter.ToUInt16(f, 9);
                    id = Encoding.ASCII.GetString(f, 11, 16).TrimEnd('\0');
                    read_flags = new bool[samples];
                    Log("P program: start " + epoch.AddSeconds(start) + ", rate " + rate + " s, " + samples + " samples, id " + id);
                    break;
            }
            return r.ToArray();
        }

        static byte[] Refuse(string why)
        {
            Log("w refused: " + why);
            return new byte[] { Refused };
        }

        static void Send(Stream port, byte[] payload)
        {
            ushort crc = GetCRC(payload, 0, payload.Length);
            byte[] f = new byte[payload.Length + 2];
            payload.CopyTo(f, 0);
            f[payload.Length] = (byte)crc;
            f[payload.Length + 1] = (byte)(crc >> 8);
            // As long as the frame takes on the logger's 19200 baud line, 10 bits a byte.
            Thread.Sleep(f.Length * 10 * 1000 / 19200);
            port.Write(f, 0, f.Length);
            port.Flush();
        }

        // CRC-16, polynomial 0xA001 reflected, initial 0, as CProtocolTrack.GetCRC.
        static ushort GetCRC(IList<byte> b, int from, int size)
        {
            ushort crc = 0;
            for (int i = from; i < from + size; i++)
            {
                crc ^= b[i];
                for (int j = 0; j < 8; j++) crc = (ushort)((crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1);
            }
            return crc;
        }

        static bool CrcOk(List<byte> b, int from, int length)
        {
            return GetCRC(b, from, length - 2) == (b[from + length - 2] | (b[from + length - 1] << 8));
        }

        static double Now() { return (DateTime.Now - epoch).TotalSeconds; }

        // Samples stored so far: one at start + i * rate for every such time up to now, capped at the number.
        static uint Stored()
        {
            double t = Now() - start;
            if (samples == 0 || t < 0) return 0;
            return (uint)Math.Min(samples, Math.Floor(t / rate) + 1);
        }

        static uint Logged() { return Stored() == 0 ? 0 : (uint)Math.Min(Now() - start, (double)samples * rate); }

        // Simulated sterilizer run over the programmed span: rise from 25 C to 121.5 C in the first quarter,
        // hold with a small ripple, fall back to 25 C in the last quarter.
        public static double Temperature(double t)
        {
            double u = t / ((double)samples * rate);
            if (u < 0.25) return 25 + 96.5 * (1 - Math.Cos(Math.PI * u / 0.25)) / 2;
            if (u < 0.75) return 121.5 + 0.3 * Math.Sin(16 * Math.PI * (u - 0.25));
            return 25 + 96.5 * (1 + Math.Cos(Math.PI * Math.Min(u - 0.75, 0.25) / 0.25)) / 2;
        }

        static double Resistance(double T) { return Ro * (1 + CoefficientA * T + CoefficientB * T * T); }

        static ushort Sample(int i) { return (ushort)Math.Round(K * Resistance(Temperature((double)i * rate))); }

        static ushort EncodeBattery(double volts)
        {
            int hundredths = (int)Math.Round(volts * 100);
            return (ushort)(((hundredths / 100) << 8) | (hundredths % 100));
        }

        // Calibration table <adn>.data: UInt32 rows, then per row period, duration, frequency, temperature
        // (Singles), every 5 C from -40 to 160 C, in rising frequency (so rising temperature).
        static void WriteCalibration(string folder)
        {
            Directory.CreateDirectory(folder);
            using (BinaryWriter w = new BinaryWriter(File.Create(Path.Combine(folder, adn + ".data"))))
            {
                w.Write((uint)41);
                for (int T = -40; T <= 160; T += 5)
                {
                    double f = K * Resistance(T);
                    w.Write((float)(1 / f)); w.Write((float)Gate); w.Write((float)f); w.Write((float)T);
                }
            }
        }

        static void Log(string line)
        {
            if (verbose) Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + line);
        }
    }
}
