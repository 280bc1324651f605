/*
 * Computes and checks salted SHA-1 hashes of an object's public read-write property values, joined
 * as text in property-name order. ComputeHashValue returns the hash as Base64. VerifyHash
 * recomputes the hash from the same object and salt and compares the bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Text;


namespace PelvoDor.Objects
{
    public class HashHelper
    {
        public static byte[] ComputeHash(byte[] data, byte[] salt)
        {
            // Salt bytes go after the data bytes, so data {1,2} with salt {9} hashes the bytes
            // {1,2,9}.
            byte[] val = new byte[data.Length + salt.Length];
            Array.Copy(data, val, data.Length);
            Array.Copy(salt, 0, val, data.Length, salt.Length);
            return SHA1.Create().ComputeHash(val);
        }

        public static bool VerifyHash(byte[] data, byte[] hash, byte[] salt)
        {
            byte[] computedHash = ComputeHash(data, salt);

            // A length mismatch fails at once. Otherwise each byte is compared in turn, and the
            // first difference returns false.
            if (computedHash.Length != hash.Length)
                return false;
            else
            {
                for (int iter = 0; iter < hash.Length; iter++)
                {
                    if (!hash[iter].Equals(computedHash[iter]))
                        return false;
                }

                return true;
            }
        }

        public static bool VerifyHash(Object hashObject, string hash, string salt)
        {
            byte[] saltBytes = GetByteArray(salt);

            byte[] valueBytes = GetByteArray(GetValueToHash(hashObject));

            // Convert.FromBase64String throws FormatException when the stored hash is not valid
            // Base64.
            byte[] hashBytes = Convert.FromBase64String(hash);

            return VerifyHash(valueBytes, hashBytes, saltBytes);
        }

        public static string GetValueToHash(object hashObject)
        {
            string result = string.Empty;

            // Only public instance properties with no index parameters and both a getter and a
            // setter count. Sorting by name makes the text independent of declaration order.
            List<PropertyInfo> propertyList = hashObject.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public).
                                                Where(p => !p.GetIndexParameters().Any()).
                                                Where(p => p.CanRead && p.CanWrite).
                                                OrderBy(p => p.Name).
                                                ToList();

            foreach (PropertyInfo p in propertyList)
            {
                object value = p.GetValue(hashObject);
                // Null values are skipped and the rest are joined with no separator. So A="ab",
                // B="c" and A="a", B="bc" both give "abc".
                if (value != null)
                    result += value;
            }

            return result;
        }

        public static byte[] GetByteArray(string value)
        {
            return Encoding.ASCII.GetBytes(value);
        }

        public static string ComputeHashValue(Object objectToHash, string saltCode)
        {
            byte[] saltBytes = GetByteArray(saltCode);

            byte[] valueBytes = GetByteArray(GetValueToHash(objectToHash));

            byte[] hashBytes = ComputeHash(valueBytes, saltBytes);

            return Convert.ToBase64String(hashBytes);
        }
    }
}
