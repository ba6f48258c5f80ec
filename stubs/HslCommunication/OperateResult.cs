// Stand-in for HslCommunication written for this project from its calls: results, byte[] helpers, licence hook.
using System;

namespace HslCommunication {

    public class OperateResult {
        public bool IsSuccess { get; set; }
        public string Message { get; set; } = "";
        public OperateResult() { }
        public OperateResult(string message) { Message = message; }
        public static OperateResult Ok() => new OperateResult { IsSuccess = true };
    }

    public class OperateResult<T> : OperateResult {
        public T Content { get; set; }
        public OperateResult() { }
        public OperateResult(string message) : base(message) { }
        public static OperateResult<T> Ok(T content) => new OperateResult<T> { IsSuccess = true, Content = content };
    }

    public static class HslExtension {
        // Every helper returns a new array; counts past the end give an empty array.
        public static byte[] SelectMiddle(this byte[] value, int index, int length) {
            if (value == null) return new byte[0];
            int n = Math.Max(0, Math.Min(length, value.Length - Math.Max(0, index)));
            byte[] r = new byte[n];
            if (n > 0) Array.Copy(value, Math.Max(0, index), r, 0, n);
            return r;
        }
        public static byte[] RemoveBegin(this byte[] value, int length) => SelectMiddle(value, length, int.MaxValue);
        public static byte[] RemoveLast(this byte[] value, int length) => SelectMiddle(value, 0, value == null ? 0 : value.Length - length);
    }

    public static class Authorization {
        // The licence hook: this replacement holds no key and accepts no code.
        public static bool SetAuthorizationCode(string code) => false;
    }

    public static class StringResources { }
}
