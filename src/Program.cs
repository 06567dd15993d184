/*
 * Reads three text files of labels, keeps each file's distinct trimmed non-blank lines in
 * first-seen order, and writes combinations of those labels to a fourth file. The combinations
 * follow a fixed series of patterns joined with "-" and "+": first+second, first-second+third,
 * second-third, first-second, second-third+first, third-first+second, first-second+first and
 * second-first+second. One dictionary is shared by every block, so a string already written by an
 * earlier block is skipped later. Two fixed lines close the output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace GenFullTri
{
    class Program
    {
        static void Main(string[] args)
        {
            // The first three arguments are input paths and the fourth is the output path; any
            // further arguments are ignored.
            if (args.Length < 4)
            {
                Console.WriteLine("Invalid Argument");
                return;
            }


            //convert the arguments to list, only keeps the distinct set
            List<string> ls1 = new List<string>();
            List<string> ls2 = new List<string>();
            List<string> ls3 = new List<string>();
            string s;
            
            StreamReader sr1 = new StreamReader(args[0]);
            while ((s=sr1.ReadLine())!=null)
            {
                // Duplicates are judged on the trimmed text, so "a" and " a " count as one label,
                // and List.Contains scans the whole list on each line.
                if (s.Trim() != "" && !ls1.Contains(s.Trim())) ls1.Add(s.Trim());
            }
            sr1.Close();

            StreamReader sr2 = new StreamReader(args[1]);
            while ((s = sr2.ReadLine()) != null)
            {
                if (s.Trim() != "" && !ls2.Contains(s.Trim())) ls2.Add(s.Trim());
            }
            sr2.Close();

            StreamReader sr3 = new StreamReader(args[2]);
            while ((s = sr3.ReadLine()) != null)
            {
                if (s.Trim() != "" && !ls3.Contains(s.Trim())) ls3.Add(s.Trim());
            }
            sr3.Close();

            //open the writer 
            StreamWriter sw = new StreamWriter(args[3]);
            //using a hash table to store and check the existnce of any of the tri
            Dictionary<string, bool> dic = new Dictionary<string, bool>();

            //start to build the tri :)
            for (int i=0;i<ls1.Count;i++)
            {
                for (int j=0;j<ls2.Count;j++)
                {
                    // The dictionary is only used for its keys, as a set of lines already written;
                    // the bool value is never read.
                    if (!dic.ContainsKey(ls1[i]+"+"+ls2[j]))
                    {
                        dic.Add(ls1[i] + "+" + ls2[j],true);
                        sw.WriteLine(ls1[i] + "+" + ls2[j]);
                    }
                }
            }
            // Blocks run in this order, and dedup keeps the first occurrence, so block order
            // decides which block writes a shared string and where it lands in the output.
            for (int i=0;i<ls1.Count;i++)
            {
                for (int j=0;j<ls2.Count;j++)
                {
                    for (int k=0;k<ls3.Count;k++)
                    {
                        if (!dic.ContainsKey(ls1[i] + "-" + ls2[j] + "+" + ls3[k]))
                        {
                            dic.Add(ls1[i] + "-" + ls2[j] + "+" + ls3[k],true);
                            sw.WriteLine(ls1[i] + "-" + ls2[j] + "+" + ls3[k]);
                        }
                    }
                }
            }
            // Lists can share labels: with first={a}, second={a,b} and third={b}, this block
            // writes "a-b" from second-third, and the first-second block below then skips its own
            // "a-b".
            for (int i=0;i<ls2.Count;i++)
            {
                for (int j=0;j<ls3.Count;j++)
                {
                    if (!dic.ContainsKey(ls2[i] + "-" + ls3[j]))
                    {
                        dic.Add(ls2[i] + "-" + ls3[j],true);
                        sw.WriteLine(ls2[i] + "-" + ls3[j]);
                    }
                }
            }

            for (int i=0;i<ls1.Count;i++)
            {
                for (int j=0;j<ls2.Count;j++)
                {
                    if (!dic.ContainsKey(ls1[i] + "-" + ls2[j]))
                    {
                        dic.Add(ls1[i] + "-" + ls2[j], true);
                        sw.WriteLine(ls1[i] + "-" + ls2[j]);
                    }
                }
            }

            for (int i=0;i<ls2.Count;i++)
            {
                for (int j=0;j<ls3.Count;j++)
                {
                    for (int k=0;k<ls1.Count;k++)
                    {
                        if (!dic.ContainsKey(ls2[i] + "-" + ls3[j] + "+" + ls1[k]))
                        {
                            dic.Add(ls2[i] + "-" + ls3[j] + "+" + ls1[k],true);
                            sw.WriteLine(ls2[i] + "-" + ls3[j] + "+" + ls1[k]);
                        }
                    }
                }
            }

            for (int i=0;i<ls3.Count;i++)
            {
                for (int j=0;j<ls1.Count;j++)
                {
                    for (int k=0;k<ls2.Count;k++)
                    {
                        if (!dic.ContainsKey(ls3[i] + "-" + ls1[j] + "+" + ls2[k]))
                        {
                            dic.Add(ls3[i] + "-" + ls1[j] + "+" + ls2[k],true);
                            sw.WriteLine(ls3[i] + "-" + ls1[j] + "+" + ls2[k]);
                        }
                    }
                }
            }

            // The third position loops over the first list again, so one first-file label can sit
            // on both sides, as in "a-b+a" for first={a} and second={b}.
            for (int i=0;i<ls1.Count;i++)
            {
                for (int j=0;j<ls2.Count;j++)
                {
                    for (int k = 0; k < ls1.Count; k++)
                    {
                        if (!dic.ContainsKey(ls1[i] + "-" + ls2[j] + "+" + ls1[k]))
                        {
                            dic.Add(ls1[i] + "-" + ls2[j] + "+" + ls1[k], true);
                            sw.WriteLine(ls1[i] + "-" + ls2[j] + "+" + ls1[k]);
                        }

                    }
                }
            }


            // This mirrors the previous block with the second list on both sides, giving for
            // instance "b-a+b".
            for (int i=0;i<ls2.Count;i++)
            {
                for (int j=0;j<ls1.Count;j++)
                {
                    for (int k = 0; k < ls2.Count; k++)
                    {
                        if (!dic.ContainsKey(ls2[i] + "-" + ls1[j] + "+" + ls2[k]))
                        {
                            dic.Add(ls2[i] + "-" + ls1[j] + "+" + ls2[k], true);
                            sw.WriteLine(ls2[i] + "-" + ls1[j] + "+" + ls2[k]);
                        }

                    }
                }
            }

            // Written without the dictionary check; every combination holds "-" or "+", so these
            // two lines can only collide if a label itself is exactly one of them combined.
            sw.WriteLine("sil");
            sw.WriteLine("sp");

            // Closing the writer flushes its buffer; without this the tail of the output could be
            // lost.
            sw.Close();


        }
    }
}
