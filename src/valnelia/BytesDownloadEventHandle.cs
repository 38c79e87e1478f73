/*
 * Declares a void callback signature that takes one ByteArgs.
 */
namespace valnelia
{
    public delegate void BytesDownloadedEventHandler(ByteArgs e);
}
