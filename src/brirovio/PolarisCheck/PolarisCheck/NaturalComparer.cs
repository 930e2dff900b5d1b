/*
 * Orders strings so that runs of digits compare by numeric value, so "v10" sorts after "v9", and a
 * null string sorts before any non-null one.
 */
using System.Collections.Generic;

namespace PolarisCheck
{
    public class NaturalComparer : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            return Comp(x, y);
        }

        public static int Comp(string x, string y)
        {
            if (x == null && y == null)
            {
                return 0;
            }
            if (x == null)
            {
                return -1;
            }
            if (y == null)
            {
                return 1;
            }

            int lenx = x.Length;
            int leny = y.Length;

            // Both indexes advance together, but after a digit run they can differ. For "007a" vs
            // "7b" both runs give 7, then 'a' is compared with 'b'.
            for (int i = 0, j = 0; i < lenx && j < leny; ++i, ++j)
            {
                if (char.IsDigit(x[i]) && char.IsDigit(y[j]))
                {
                    long numx = 0;
                    long numy = 0;

                    while (i < lenx && char.IsDigit(x[i]))
                    {
                        numx = numx * 10 + x[i] - '0';
                        ++i;
                    }

                    while (j < leny && char.IsDigit(y[j]))
                    {
                        numy = numy * 10 + y[j] - '0';
                        ++j;
                    }

                    if (numx != numy)
                    {
                        if (numx > numy)
                        {
                            return 1;
                        }
                        return -1;
                    }
                }

                // After a digit run an index may sit at the end, hence the bounds test before
                // comparing single characters by code value.
                if (i < lenx && j < leny && x[i] != y[j])
                {
                    if (x[i] > y[j])
                    {
                        return 1;
                    }
                    return -1;
                }
            }

            // With no difference found, the shorter string comes first: "4.0" vs "4.0.1" gives -2.
            return lenx - leny;
        }
    }
}
