using System;
using System.Runtime.InteropServices;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>
    /// A driver request sent through IDevice.Ioctl. The input and output structures are marshalled
    /// into unmanaged buffers of their Marshal.SizeOf size once, and the command can be sent again
    /// as often as its agent repeats; the handler reads the output with Marshal.PtrToStructure.
    /// </summary>
    public class CmdIo : Cmd
    {
        private readonly Agent myAgent;
        private readonly CmdIoHandler myHandler;
        private readonly DeviceIoctlCode myCode;
        private readonly Type myInputType;
        private readonly Type myOutputType;
        private IntPtr myInput;
        private IntPtr myOutput;
        private readonly int myInputLength;
        private readonly int myOutputLength;
        private int myBytesRead;

        /// <param name="input">A boxed structure, or null for no input.</param>
        /// <param name="output">A boxed structure giving the size and first content of the output buffer, or null.</param>
        internal CmdIo(Agent agent, CmdIoHandler handler, DeviceIoctlCode code, object input, object output)
            : base(CmdType.Io)
        {
            myAgent = agent;
            myHandler = handler;
            myCode = code;
            myInput = ToBuffer(input, out myInputLength);
            myOutput = ToBuffer(output, out myOutputLength);
            myInputType = input == null ? null : input.GetType();
            myOutputType = output == null ? null : output.GetType();
            Log.Card(InfoString() + " constructor");
        }

        ~CmdIo()
        {
            FreeBuffer(ref myInput, myInputType);
            FreeBuffer(ref myOutput, myOutputType);
        }

        public DeviceIoctlCode Code
        {
            get { return myCode; }
        }

        public IntPtr Input
        {
            get { return myInput; }
        }

        public int InputLength
        {
            get { return myInputLength; }
        }

        public IntPtr Output
        {
            get { return myOutput; }
        }

        public int OutputLength
        {
            get { return myOutputLength; }
        }

        /// <summary>What the driver wrote to the output buffer; -1 when the request failed.</summary>
        public int BytesRead
        {
            get { return myBytesRead; }
            set { myBytesRead = value; }
        }

        public override void Completed()
        {
            if (myHandler != null)
            {
                AgentAction action = myHandler(this);
                myAgent.Act(action);
            }
        }

        public string InfoString()
        {
            return String.Format("CmdIo {0} : <{1} in {2} out {3} read {4}>",
                Number, myCode, myInputLength, myOutputLength, myBytesRead);
        }

        private static IntPtr ToBuffer(object structure, out int length)
        {
            if (structure == null)
            {
                length = 0;
                return IntPtr.Zero;
            }
            length = Marshal.SizeOf(structure);
            IntPtr buffer = Marshal.AllocHGlobal(length);
            Marshal.StructureToPtr(structure, buffer, false);
            return buffer;
        }

        private static void FreeBuffer(ref IntPtr buffer, Type type)
        {
            if (buffer != IntPtr.Zero)
            {
                Marshal.DestroyStructure(buffer, type);
                Marshal.FreeHGlobal(buffer);
                buffer = IntPtr.Zero;
            }
        }
    }
}
