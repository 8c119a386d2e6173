/*
 * Computes SHA-256 digests; getSHA256 appends the salt after the data and hashes the joined bytes
 * through mySHA256.
 */
using System;
using System.Security.Cryptography;
using UnityEngine;

public static class DigestUtils
{
    public static byte[] getSHA256(byte[] data, byte[] salt)
    {
        // The salt follows the data, so with 3 data bytes the salt starts at index 3.
        byte[] result = new byte[data.Length + salt.Length];
        data.CopyTo(result, 0);
        salt.CopyTo(result, data.Length);

        Debug.LogError("salt data 1:" + result.Length);
        return mySHA256(result);
    }

    public static byte[] mySHA256(byte[] data)
    {

        SHA256 sha = new SHA256Managed();
        var hash = sha.ComputeHash(data, 0, data.Length);
        return hash;
    }
}
