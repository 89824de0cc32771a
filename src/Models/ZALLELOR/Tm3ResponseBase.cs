/*
 * Generic reply envelope that puts a payload of any type in data, next to a status integer, a code
 * and a message.
 */
namespace Models.ZALLELOR
{
    public class Tm3ResponseBase<T>
    {
        public T data { get; set; }
        public int status { get; set; }
        public string code { get; set; }
        public string msg { get; set; }
    }
}
