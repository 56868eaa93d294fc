/*
 * Plays a sound through a WaveOut object, taking it from a file beside the program or from a
 * stream set beforehand. A caller sets theFile or theStream and then calls playSound, which builds
 * the stream in makeStream and plays only when that returns NOERROR. If the previous WaveOut is
 * not done, it is disposed and replaced before the new sound starts.
 */
using System.Reflection;
using System.IO;

namespace SoundPlay
{
    class SoundPlayer
    {
        private string m_basepath = null;
        private uint m_numDevices;
        private string m_file = null;
        private Stream m_stream = null;
        WaveOut m_wo = new WaveOut();
        string m_prodName = "";

        public SoundPlayer()
        {
            // The base path is the directory of the running assembly, so names given to theFile
            // are relative to it.
            this.m_basepath = Assembly.GetExecutingAssembly().Location;
            this.m_basepath = Path.GetDirectoryName(this.m_basepath);
            this.m_stream = null;
            this.m_file = "";
            this.m_numDevices = this.m_wo.NumDevices();
            if (this.m_numDevices > 0)
            {
                for (uint uDeviceID = 0; uDeviceID < this.m_numDevices; ++uDeviceID)
                {
                    this.m_wo.GetDeviceName(uDeviceID, ref this.m_prodName);
                }

            }
        }


        public string theFile
        {
            get
            {
                return this.m_file;
            }
            set
            {
                this.m_file = value;
            }
        }

        public Stream theStream
        {
            get
            {
                return this.m_stream;
            }
            set
            {
                this.m_stream = value;
            }
        }

        public bool Ready
        {
            get
            {
                return this.m_wo.Done();
            }
        }

        public void playSound()
        {
            if (!this.m_wo.Done())
            {
                m_wo.Dispose();
                m_wo = new WaveOut();
            }

            if (this.makeStream() == Wave.MMSYSERR.NOERROR)
                this.m_wo.Play(this.theStream, 524288, 0xffff, 0xffff);
        }

        private Wave.MMSYSERR makeStream()
        {

            // load existing file
            if (this.theFile != "")
            {
                string sFilename = Path.Combine(this.m_basepath, this.m_file);

                if (!File.Exists(sFilename))
                {
                    return Wave.MMSYSERR.ERROR;
                }
                FileInfo fi = new FileInfo(sFilename);

                // The read-only flag is cleared because this FileStream constructor opens for read
                // and write access, which a read-only file would refuse.
                if ((fi.Attributes & FileAttributes.ReadOnly) != 0)
                    fi.Attributes -= FileAttributes.ReadOnly;

                this.theStream = new FileStream(sFilename, FileMode.Open);

            }

            if (this.theStream == null)
            {
                return Wave.MMSYSERR.ERROR;
            }
            else
            {
                return Wave.MMSYSERR.NOERROR;
            }
        }


    }
}
