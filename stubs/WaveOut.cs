/*
 * Stand-in for the Windows wave-out sound device that SoundPlayer drives, which these machines
 * lack. It offers one device; Play reads the RIFF/WAVE header of the stream and writes the
 * channels, sample rate, bits and data length to the console instead of sounding them.
 */
using System;
using System.IO;
using System.Text;

namespace SoundPlay
{
    class Wave
    {
        public enum MMSYSERR
        {
            NOERROR,
            ERROR
        }
    }

    class WaveOut : IDisposable
    {
        private bool m_done = true;

        public uint NumDevices()
        {
            return 1;
        }

        public Wave.MMSYSERR GetDeviceName(uint deviceId, ref string prodName)
        {
            if (deviceId >= NumDevices()) return Wave.MMSYSERR.ERROR;
            prodName = "WaveOut stand-in";
            return Wave.MMSYSERR.NOERROR;
        }

        public bool Done()
        {
            return m_done;
        }

        public Wave.MMSYSERR Play(Stream stream, int bufferSize, int leftVolume, int rightVolume)
        {
            m_done = false;
            try
            {
                BinaryReader br = new BinaryReader(stream);
                if (kennung(br) != "RIFF") return Wave.MMSYSERR.ERROR;
                br.ReadInt32();
                if (kennung(br) != "WAVE") return Wave.MMSYSERR.ERROR;
                int kanaele = 0, rate = 0, bits = 0;
                while (true)
                {
                    string id = kennung(br);
                    int laenge = br.ReadInt32();
                    if (id == "data")
                    {
                        Console.WriteLine("WaveOut: {0} Kanäle, {1} Hz, {2} Bit, {3} Bytes", kanaele, rate, bits, laenge);
                        return Wave.MMSYSERR.NOERROR;
                    }
                    byte[] chunk = br.ReadBytes(laenge + (laenge & 1));
                    if (id == "fmt " && chunk.Length >= 16)
                    {
                        kanaele = BitConverter.ToInt16(chunk, 2);
                        rate = BitConverter.ToInt32(chunk, 4);
                        bits = BitConverter.ToInt16(chunk, 14);
                    }
                }
            }
            catch (EndOfStreamException)
            {
                return Wave.MMSYSERR.ERROR;
            }
            finally
            {
                m_done = true;
            }
        }

        private static string kennung(BinaryReader br)
        {
            return Encoding.ASCII.GetString(br.ReadBytes(4));
        }

        public void Dispose()
        {
            m_done = true;
        }
    }
}
