using System;
using System.Security.Cryptography;

namespace App
{
    /// <summary>
    /// Holds a cryptographic random source with a sample size that is fixed at construction and
    /// always at least one byte.
    /// </summary>
    internal class RandomSampler
    {
        private RNGCryptoServiceProvider _cryptoServiceProvider;
        private int _numberBytes;

        internal RandomSampler(RNGCryptoServiceProvider cryptoServiceProvider, int numberBytes)
        {
            if (cryptoServiceProvider == null)
            {
                throw new ArgumentNullException("cryptoServiceProvider");
            }

            // A sample of zero or fewer bytes is rejected here, so callers reading SampleSize
            // never see a value below 1.
            if (numberBytes < 1)
            {
                throw new ArgumentException("The number of bytes must be 1 or greater", "numberBytes");
            }
            _cryptoServiceProvider = cryptoServiceProvider;
            _numberBytes = numberBytes;
        }

        internal RNGCryptoServiceProvider Provider
        {
            get { return _cryptoServiceProvider; }
        }

        internal int SampleSize
        {
            get { return _numberBytes; }
        }
    }
}
