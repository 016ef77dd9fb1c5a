/*
 * Serializable records for a purchase response and a signature; each builds a readable text of its
 * string fields through a StringBuilder.
 */
using System;

namespace OneStore
{
    [Serializable]
    public class Onestore_PurchaseResponse
    {
        public string productType;
        public string purchaseData;
        public string signature;

        /// <summary>
        /// Emits three labelled lines, each ending in a newline; a null field prints as empty text
        /// because string concatenation treats null as empty.
        /// </summary>
        public string ToString()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.Append("type: " + productType + "\n");
            builder.Append("PurchaseData: " + purchaseData + "\n");
            builder.Append("Signature: " + signature + "\n");
            return builder.ToString();
        }
    }


    [Serializable]
    public class Signature
    {
        public string signature;

        /// <summary>
        /// Returns the signature text alone, without a label; a null signature yields an empty
        /// string since appending null adds nothing.
        /// </summary>
        public string ToString()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.Append(signature);
            return builder.ToString();
        }
    }

}
