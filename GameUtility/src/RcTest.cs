/*
 * Round-trip check for RC4. For each of 100 random 36-character keys it builds two RC4 instances
 * with that key and passes 100000 random strings through one and then the other. It logs whenever
 * the UTF-8 decoded result differs from the input.
 */
using System;
using UnityEngine;
using Random = System.Random;

class RcTest
{
	public RcTest ()
	{
	}
	
	public static string rand_data(int len)
	{
		Random rd = new Random();
		// The buffer is always 100 chars, so len must not exceed 100, and the returned string is
		// 100 chars long with '\0' after the first len.
		char []text = new char[100];
		for (int i = 0; i < len; i++)
		{
			// Chars range from 0 to 255, so those above 127 become two bytes when UTF-8 encoded.
			text[i] = (char)(rd.Next() % 256);
		}
		return new string((char[])text);
	}

    public static string rand_str(int len)
    {
        //实例化一个随机数类
        Random rd = new Random();

        //初始化一个char[]数组用来存放字符
        char[] ch = new char[100];

        //初始化一个字符串 进行取值
        string str = "abcdefghijklmnopqrstuvwxyz0123456789-";

        //循环进行取值
        for (int i = 0; i < len; i++)
        {
            //随机出一个数字 用来取字符串里面索引对应的值
            int n = rd.Next() % str.Length;

            //将这个值转换为char然后放到char数组里面
            ch[i] = (char)str[n];
        }

        //强制类型转换一下
        return new string((Char[])ch);
    }


    public static int main()
    {
		Random rd = new Random (System.DateTime.Now.Second);
		
		for (int i = 0; i < 100; i++)
		{
		string rcdata = rand_str (36);
		byte[] password = System.Text.Encoding.Default.GetBytes (rcdata);
		RC4 encoder = new RC4();
		encoder.initialize (password);
		
		RC4 decoder = new RC4();
		decoder.initialize (password);
		
		for (int j = 0, max = 100000; j < max; j++)
		{
			string text = rand_data (rd.Next() % 30);
			string src = text;
			string dst = text;
			byte []data = System.Text.UTF8Encoding.UTF8.GetBytes (src);
			// Both instances advance by the same byte count on the same buffer, so the decoder's
			// keystream undoes the encoder's.
			encoder.EnDecrypt (data, data.Length);
			decoder.EnDecrypt (data, data.Length);
			src = System.Text.UTF8Encoding.UTF8.GetString (data);
			if (src != dst)
			{
				Debug.Log ("WRONG!!!!!!!!!!!!!!!!!!!!!!!");
				Debug.Log ("text1 = " + src);
				Debug.Log ("text2 = " + dst);
			}
		}
		}
		
		return 0;
	}
}
