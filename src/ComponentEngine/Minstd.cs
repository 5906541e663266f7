/*
 * A Lehmer generator that multiplies the state by A modulo M using Schrage's decomposition. Q is M
 * / A and R is M % A, so no product exceeds 32 bits; for example, state 1 becomes 16807.
 */
using UnityEngine;
namespace ComponentEngine
{
    public class Minstd
    {
        uint M = 2147483647; /* constant-c */
        uint A = 16807;
        uint Q = 127773;
        uint R = 2836;

        uint x;

        uint minstd_get()
        {
            uint k;
            k = x / Q;
            uint product = A * (x - k * Q);
            uint carry = k * R;
            if (product < carry)
                x = product + M - carry;
            else
                x = product - carry;
            return x;
        }

        double minstd_get_double()
        {
            return (double)minstd_get() / M;
        }

        void minstd_set(uint s)
        {
            // Zero is replaced because a zero state would stay zero forever.
            if (s == 0)
            {
                s = 1;  /* default seed is 1 */
            }
            x = s;
        }

    }
}
