/*
 * Shifts each character down by a key that grows by 1789 per position, wrapping within the 16-bit
 * char range.
 */
namespace Torrerix.Intraweb.Studio.PageDispatcher
{
  internal class StringDecryptor
  {
    public static string Decrypt(string s, int k)
    {
      char[] c = s.ToCharArray();

      for (int i = 0;i < c.Length;i++)
      {
        c[i] = (char)(c[i] - k);
        k = k + 1789;
      }

      return new string(c);
    }
  }
}
