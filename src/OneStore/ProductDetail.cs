/*
 * Serializable record of a store product's id, type, price and title, with a method listing them
 * as labelled lines.
 */
using System;

namespace OneStore
{
    [Serializable]
    public class ProductDetail
    {
        public string productId;
        public string type;
        public string price;
        public string title;

        /// <summary>
        /// For productId "a" and price "1" the output includes "productId: a\n" and "price: 1\n";
        /// each of the four fields gets its own line.
        /// </summary>
        public string ToString()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.Append("productId: " + productId + "\n");
            builder.Append("type: " + type + "\n");
            builder.Append("price: " + price + "\n");
            builder.Append("title: " + title + "\n");
            return builder.ToString();
        }
    }
}
