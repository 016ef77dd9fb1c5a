/*
 * Extension methods that shorten int, float and BigInteger values into a whole part, an optional
 * single digit after a dot, and a letter, where A marks thousands, B millions and so on up to Z.
 * All three use the same two loops: one divides by 1000 to find the whole part and the letter, and
 * the other peels decimal digits off the original value to find the digit after the dot. Values
 * under 1000 come back as plain numbers.
 */
using System;
using System.Numerics;
using UnityEngine;

public static class ExtensionMethod{
 

    ///<summary>
    /// 기존의  BigInteger를 1000단위로 계산 뒤 반환
    ///</summary>
    public static string ToCalcValueBigInteger(this BigInteger value)    {
        string str = string.Empty;
        BigInteger _value = value;
        int cnt = -1;

        // cnt counts the divisions by 1000 and is capped at 25, so the letter stops at Z (65 +
        // 25). Past that cap, the whole part may keep more than three digits.
        while (true) {
            if (_value / 1000 == 0)
                break;
            _value /= 1000;
            cnt++;
            if (cnt >= 25)
                {
                    break;
                }
        }
        str = _value.ToString();

        if (cnt >= 0) {           
            BigInteger t = value;
            BigInteger modLength = (cnt + 1) * 3;
            BigInteger mod = 0;
            // Drops (cnt + 1) * 3 digits from the right and keeps the last one dropped, which is
            // the first digit below the whole part. For 1234567 the whole part is 1 and cnt is 1,
            // so six digits go and mod is 2, giving "1.2B".
            while (modLength > 0) {
                mod = t % 10;

                t /= 10;
                modLength--;
            }
            if (mod > 0) {
                string modStr = mod.ToString().Split('.')[0];
                str += "." + modStr;
            }

            int unicode = 65 + cnt;
            char charUnicode = Convert.ToChar(unicode);
            str += charUnicode;
        }
        return str;
    }


    ///<summary>
    /// 기존의  Float를 1000단위로 계산 뒤 반환
    ///</summary>
    public static string ToCalcValueFloat(this float value) {
        string str = string.Empty;
        // The BigInteger constructor truncates the fraction, so 1999.9 becomes 1999 before the
        // divisions.
        System.Numerics.BigInteger _value = new System.Numerics.BigInteger(value);
        int cnt = -1;
        
        while (true) {
            if (_value / 1000 == 0)
                break;
            _value /= 1000;
            cnt++;
            if (cnt >= 25)
            {
                break;
            }
        }
        str = _value.ToString();

        if (cnt >= 0) {            
            float t = value;
            float modLength = (cnt + 1) * 3;
            float mod = 0;
            // Flooring t % 10 on the shrinking float picks out each digit: 1234 gives 4, then 3
            // from 123.4, then 2 from 12.34.
            while (modLength > 0) {
                mod = Mathf.Floor(t % 10);
               
                t /= 10;
                modLength--;
            }
            if (mod > 0) {
                str += "."+mod.ToString("N0");
            }

            int unicode = 65 + cnt;
            char charUnicode = Convert.ToChar(unicode);
            str += charUnicode;
        }
        return str;
    }


    ///<summary>
    /// 기존의  int를 1000단위로 계산 뒤 반환
    ///</summary>
    public static string ToCalcValue(this int value) {
        string str = string.Empty;
        int _value = value;
        int cnt = -1;

        while (true) {
            if (_value / 1000 == 0)
                break;
            _value /= 1000;
            cnt++;
            if (cnt >= 25)
            {
                break;
            }
        }
        str = _value.ToString();
        if (cnt >= 0) {
            int t = value;
            int modLength = (cnt + 1) * 3;
            int mod = 0;
            while (modLength > 0) {
                mod = t % 10;

                t /= 10;
                modLength--;
            }
            // A zero digit is left out, so 1034 shows as "1A". Negative inputs give a negative
            // digit and also show none, so -1234 becomes "-1A".
            if (mod > 0) {
                str += "."+ mod.ToString("N0");
            }

            int unicode = 65 + cnt;
            char charUnicode = Convert.ToChar(unicode);
            str +=charUnicode;
        }
        return str;
    }
}
