/*
 * Implements the RC4 stream cipher. initialize runs the key schedule into a 256-entry permutation,
 * and EnDecrypt XORs bytes with the keystream in place, so one call serves to encrypt or to
 * decrypt.
 */
using UnityEngine;

/// <summary>
/// RC4加密解密
/// </summary>
public class RC4
{
	const int N = 256;
	int []m_sbox = new int[N];

	public RC4 ()
	{	
	}
	
	public void initialize(byte[] password)
	{
		int []K = new int[N];
		int pwlen = password.Length;
		for (int i = 0; i < N; i++)
		{
			K[i] = password[i%pwlen];
			m_sbox[i] = i;
		}
		int x = 0;
		for (int i = 0; i < N; i++)
		{
			x = (x + m_sbox[i] + K[i]) % N;
			int tmp = m_sbox[i];
			m_sbox[i] = m_sbox[x];
			m_sbox[x] = tmp;
		}
	}
	
	/// <summary>
	/// i and j restart at 0 on each call while m_sbox keeps its shuffled state. An encoder and a
	/// decoder therefore stay in step only if they process the same byte counts in the same order.
	/// </summary>
	public void EnDecrypt(byte[] text, int len)
	{
		int i = 0;
		int j = 0;
		int t = 0;
		for (int n = 0; n < len; n++)
		{
			i = (i + 1) % N;
			j = (j + m_sbox[i]) % N;
			int tmp = m_sbox[i];
			m_sbox[i] = m_sbox[j];
			m_sbox[j] = tmp;
			t = m_sbox[(m_sbox[i] + m_sbox[j]) % N];
			int temp = text[n] ^ t;
			text[n] = (byte)temp;
		}
	}
}
