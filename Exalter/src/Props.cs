/*
 * Keeps a few session values, the last file, motes spent from each pool and three damage counts,
 * in Exalter.ini in the working directory. The constructor loads them and the finalizer saves
 * them, so saving happens when the garbage collector finalizes the object, not at a point this
 * code chooses.
 */
namespace Exalter
{
    using System;
    using System.IO;


    class Props
    {
        public String lastFile;
        public int personalMotesSpent;
        public int peripheralMotesSpent;
        public int bash, lethal, aggevated;

        public Props()
        {
            load();
        }

        ~Props()
        {
            try
            {
                save();
            }
            catch (Exception ex)
            { Console.WriteLine(ex.Message); }
        }

        public void load()
        {
            // Defaults are set first, so with a missing file or a bad line every field not yet
            // read keeps its default; a missing first line gives an empty lastFile.
            lastFile = "";
            personalMotesSpent = 0;
            peripheralMotesSpent = 0;
            bash = 0;
            lethal = 0;
            aggevated = 0;
            
            StreamReader sr = null;
            try
            {
                sr = new StreamReader("Exalter.ini");
                lastFile = sr.ReadLine() ?? "";
                String contents = sr.ReadLine();
                personalMotesSpent = int.Parse(contents);
                contents = sr.ReadLine();
                peripheralMotesSpent = int.Parse(contents);
                contents = sr.ReadLine();
                bash = int.Parse(contents);
                contents = sr.ReadLine();
                lethal = int.Parse(contents);
                contents = sr.ReadLine();
                 aggevated = int.Parse(contents);
            }
            catch (Exception ex)
            { Console.WriteLine(ex.Message); }
            finally
            {
                if (sr != null) sr.Close();
            }
        }

        /// <summary>
        /// Writes the six values in the order load reads them. Unlike load it catches nothing, so
        /// errors reach the caller; the finalizer prints them.
        /// </summary>
        public void save()
        {
            StreamWriter sw = new StreamWriter("Exalter.ini",false);
            sw.WriteLine(lastFile);
            sw.WriteLine(personalMotesSpent);
            sw.WriteLine(peripheralMotesSpent);
            sw.WriteLine(bash);
            sw.WriteLine(lethal);
            sw.WriteLine(aggevated);
            sw.Close();
           
        }
    }
}
