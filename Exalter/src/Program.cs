/*
 * Starts the hub window and plays the dice sounds of the play screen through one SoundPlayer.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Exalter
{
    static class Program
    {
        private static SoundPlay.SoundPlayer m_soundPlayer = new SoundPlay.SoundPlayer();

        [STAThread]
        static void Main()
        {
            Application.Run(new Schaltzentrale());
        }

        internal static void playSound(Stream stream)
        {
            m_soundPlayer.theStream = stream;
            m_soundPlayer.playSound();
        }
    }
}
