// Stand-in for the Ice runtime (ZeroC Ice 3.4), written from the callers' needs: BasicStream, a growable little-endian buffer.
// Sizes: 1 byte if < 255, else 255 followed by an int32. Strings: size + UTF-8. Encapsulations and slices: int32 byte count + contents.
using System;
using System.Collections.Generic;
using System.Text;

namespace IceInternal;

public class BasicStream
{
    private readonly Ice.Communicator communicator_;
    private byte[] buf_;
    private int size_;  // bytes written
    private int pos_;   // read position
    private readonly Stack<int> marks_ = new Stack<int>();

    public BasicStream(Ice.Communicator communicator) { communicator_ = communicator; buf_ = new byte[256]; }
    internal BasicStream(Ice.Communicator communicator, byte[] data) { communicator_ = communicator; buf_ = data; size_ = data.Length; }

    internal int size() { return size_; }
    internal byte[] buffer() { return buf_; }

    private void expand(int n)
    {
        if (size_ + n <= buf_.Length) return;
        byte[] b = new byte[Math.Max(buf_.Length * 2, size_ + n)];
        Buffer.BlockCopy(buf_, 0, b, 0, size_);
        buf_ = b;
    }
    private void need(int n)
    {
        if (n < 0 || pos_ + n > size_) throw new Ice.MarshalException("unmarshal out of bounds");
    }

    public void writeByte(byte v) { expand(1); buf_[size_++] = v; }
    public byte readByte() { need(1); return buf_[pos_++]; }
    public void writeBool(bool v) { writeByte(v ? (byte)1 : (byte)0); }
    public bool readBool() { return readByte() != 0; }

    public void writeInt(int v)
    {
        expand(4);
        buf_[size_++] = (byte)v; buf_[size_++] = (byte)(v >> 8); buf_[size_++] = (byte)(v >> 16); buf_[size_++] = (byte)(v >> 24);
    }
    public int readInt()
    {
        need(4);
        int v = buf_[pos_] | (buf_[pos_ + 1] << 8) | (buf_[pos_ + 2] << 16) | (buf_[pos_ + 3] << 24);
        pos_ += 4;
        return v;
    }
    private void patchInt(int at, int v)
    {
        buf_[at] = (byte)v; buf_[at + 1] = (byte)(v >> 8); buf_[at + 2] = (byte)(v >> 16); buf_[at + 3] = (byte)(v >> 24);
    }

    public void writeSize(int v)
    {
        if (v < 255) writeByte((byte)v); else { writeByte(255); writeInt(v); }
    }
    public int readSize()
    {
        byte b = readByte();
        int v = b < 255 ? b : readInt();
        if (v < 0) throw new Ice.MarshalException("negative size");
        return v;
    }

    internal void writeBlob(byte[] b, int off, int len)
    {
        expand(len);
        Buffer.BlockCopy(b, off, buf_, size_, len);
        size_ += len;
    }

    public void writeByteSeq(byte[] v)
    {
        if (v == null) { writeSize(0); return; }
        writeSize(v.Length);
        writeBlob(v, 0, v.Length);
    }
    public byte[] readByteSeq()
    {
        int n = readSize();
        need(n);
        byte[] v = new byte[n];
        Buffer.BlockCopy(buf_, pos_, v, 0, n);
        pos_ += n;
        return v;
    }

    public void writeString(string v)
    {
        if (string.IsNullOrEmpty(v)) { writeSize(0); return; }
        byte[] b = Encoding.UTF8.GetBytes(v);
        writeSize(b.Length);
        writeBlob(b, 0, b.Length);
    }
    public string readString()
    {
        int n = readSize();
        need(n);
        string s = Encoding.UTF8.GetString(buf_, pos_, n);
        pos_ += n;
        return s;
    }

    // Encapsulations and slices share one mark stack: start writes a placeholder count, end patches it.
    public void startWriteEncaps() { marks_.Push(size_); writeInt(0); }
    /// <summary>
    /// The header is only the byte count, and the count leaves out its own four bytes; an Ice
    /// encapsulation header also holds two encoding version bytes and its size covers the whole
    /// header, so this layout does not match Ice's.
    /// </summary>
    public void endWriteEncaps() { int at = marks_.Pop(); patchInt(at, size_ - at - 4); }
    public void startReadEncaps()
    {
        int n = readInt();
        need(n);
        marks_.Push(pos_ + n);
    }
    public void endReadEncaps() { pos_ = marks_.Pop(); }
    public void skipEncaps() { int n = readInt(); need(n); pos_ += n; }

    public void startWriteSlice() { startWriteEncaps(); }
    public void endWriteSlice() { endWriteEncaps(); }
    public void startReadSlice() { startReadEncaps(); }
    public void endReadSlice() { endReadEncaps(); }

    /// <summary>
    /// Type ids go out as plain strings here; Ice 3.4 writes a flag first and replaces an id it has
    /// already sent with an index.
    /// </summary>
    public void writeTypeId(string id) { writeString(id); }
    public string readTypeId() { return readString(); }

    // Proxies travel as their stringified form; an empty string is a null proxy.
    public void writeProxy(Ice.ObjectPrx v) { writeString(v == null ? "" : v.ToString()); }
    /// <summary>
    /// Ice marshals a proxy as its identity, facet, mode, secure flag and endpoints rather than as
    /// a string, so these bytes do not match the Ice wire format.
    /// </summary>
    public Ice.ObjectPrx readProxy()
    {
        string s = readString();
        if (s.Length == 0) return null;
        if (communicator_ == null) throw new Ice.MarshalException("cannot read a proxy without a communicator");
        return communicator_.stringToProxy(s);
    }
}
