/*
 * Integer result codes; a new Response<T> starts with Code set to FAILED.
 */
namespace ServerAdmin
{
    public class Codes
    {
        public static readonly int SUCCESS = 0;

        public static readonly int FAILED = 1;
    }
}
