/*
 * A second-order generator modulo 2^31 - 1: each step adds AA1 times the last value to AA2 times
 * the one before, reduced mod MM. Products are formed with Schrage's method, so no intermediate
 * exceeds 32 bits. Until knuthran2_set runs, both states are 0 and every output is 0.
 */
using UnityEngine;
namespace ComponentEngine
{
    public class Knuthran2
    {
        private static uint AA1 = 271828183;
        private static uint AA2 = 1833324378;
        private static uint MM = 2147483647;
        private static uint CEIL_SQRT_MM = 46341;

        uint x0;
        uint x1;

        public Knuthran2()
        {
           
        }

        private static uint schrage(uint a, uint b, uint m)
        {
            if (a == 0) return 0;
            uint q = m / a;
            // Subtracting from 2m keeps t1 nonnegative in unsigned arithmetic; e.g. a=3, b=10, m=7
            // gives q=2, t1=14-1*5=9, reduced to 2, then t2=2+3*0=2, which equals 30 mod 7.
            uint t1 = (2 * m) - (m % a) * (b / q);


            if (t1 >= m)
                t1 -= m;


            uint t2 = t1 + a * (b % q);
            if (t2 >= m)
                return t2 - m;
            else
                return t2;
        }

        /// <summary>
        /// Splits a into (a / sqrtm) * sqrtm + a % sqrtm, so each first factor given to schrage is
        /// at most 46341; a % sqrtm can be 0, which schrage's zero check handles.
        /// </summary>
        private static uint schrage_mult(uint a, uint b, uint m, uint sqrtm)
        {
            uint t0 = schrage(sqrtm, b, m);
            uint t1 = schrage(a / sqrtm, t0, m);
            uint t2 = schrage(a % sqrtm, b, m);

            uint t2t1 = t2 + t1;
            if (t2t1 >= m)
                return t2t1 - m;
            else
                return t2t1;
        }

        uint knuthran2_get()
        {
            uint new_x0 = x1;

            // Each schrage_mult result is below MM, so their sum fits in a uint and one
            // subtraction brings it back into range.
            x1 = (schrage_mult(AA1, x1, MM, CEIL_SQRT_MM) +
                  schrage_mult(AA2, x0, MM, CEIL_SQRT_MM));

            if (x1 >= MM)
            {
                x1 = x1 - MM;
            }
            x0 = new_x0;

            return x1;
        }

        double knuthran2_get_double()
        {
            return (double)knuthran2_get() / MM;
        }

        void knuthran2_set(uint s)
        {
            if ((s % MM) == 0)
            {
                s = 1;      /* default seed is 1 */
            }
            x0 = s % MM;
            x1 = s % MM;
        }



    }
}
