/*
 * A three-component Tausworthe generator: each call advances three 32-bit states by shifts, masks
 * and XORs and returns their XOR. The constructor seeds through taus2_set, which derives the
 * states from one seed with an LCG, keeps each above a floor and discards six outputs.
 */
using UnityEngine;

namespace ComponentEngine
{
    public class Taus2
    {

        uint M = 4294967295;
        uint Y1 = 4294967294;
        uint Y2 = 4294967288;
        uint Y3 = 4294967280;

        uint s1;
        uint s2;
        uint s3;

        public Taus2(uint s)
        {
            taus2_set(s);
        }

        uint TAUSWORTHE(uint s, int a, int b, uint c, int d)
        {
            // M has all 32 bits set, so & M leaves uint values unchanged.
            return ((((s & c) << d) & M) ^ ((((s << a) & M) ^ s) >> b));
        }

        public uint taus2_get()
        {
            s1 = TAUSWORTHE(s1, 13, 19, Y1, 12);
            s2 = TAUSWORTHE(s2, 2, 25, Y2, 4);
            s3 = TAUSWORTHE(s3, 3, 11, Y3, 17);

            return s1 ^ s2 ^ s3;

        }

        public double taus2_get_double()
        {
            // Dividing by 2^32 gives a value in [0, 1).
            return taus2_get() / 4294967296.0;
        }

        uint LCG(uint n)
        {
            return (69069 * n) & M;
        }

        public void taus2_set(uint s)
        {
            if (s == 0)
            {
                s = 1;  /* default seed is 1 */
            }

            s1 = LCG(s);

            // Seed 0 becomes 1, so s1 = 69069 and s2 = 69069^2 mod 2^32 = 475559465; the bumps
            // keep s1 ≥ 2, s2 ≥ 8 and s3 ≥ 16, so each state has a bit that its Y mask keeps.
            if (s1 < 2)
            {
                s1 += 2;
            }

            s2 = LCG(s1);

            if (s2 < 8)
            {
                s2 += 8;
            }

            s3 = LCG(s2);

            if (s3 < 16)
            {
                s3 += 16;
            }

            /* "warm it up" */
            taus2_get();
            taus2_get();
            taus2_get();
            taus2_get();
            taus2_get();
            taus2_get();

            return;
        }
    }
}
