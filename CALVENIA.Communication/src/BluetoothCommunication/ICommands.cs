/*
 * Wraps LASER_Command and JBC_Command values, plus a command-free case whose value is 0, behind
 * one interface so they can be compared, printed and read alike. Each wrapper's Eq accepts only an
 * argument of its own wrapped type and then compares it with ==, and Neq negates Eq.
 */
using CALVENIA.Metadata;

namespace CALVENIA.Communication.BluetoothCommunication {
    public interface ICommands {
        bool Eq(dynamic command);

        bool Neq(dynamic command);

        string ToString();

        dynamic Value { get; set; }
    }

    public class I_LASER_Command : ICommands {
        private LASER_Command _data;

        public I_LASER_Command (LASER_Command command) {
            _data = command;
        }

        public bool Eq(dynamic command) {
            // The runtime type test turns away null and the other command family before the
            // dynamically bound == runs, so both give false.
            if (command is LASER_Command) {
                return command == _data;
            } else {
                return false;
            }
        }

        /// <summary>
        /// This is the negation of Eq, so an argument of another type returns true.
        /// </summary>
        public bool Neq(dynamic command) {
            return !Eq(command);
        }

        /// <summary>
        /// Because new hides object.ToString, this prefixed text appears only through an ICommands
        /// or class-typed reference.
        /// </summary>
        public new string ToString() {
            return $"LASER: {_data}";
        }

        public dynamic Value {
            get {
                return _data;
            }
            set {
                _data = value;
            }
        }
    }

    public class I_JBC_Command : ICommands {
        private JBC_Command _data;

        public I_JBC_Command (JBC_Command command) {
            _data = command;
        }

        public bool Eq(dynamic command) {
            if (command is JBC_Command) {
                return command == _data;
            } else {
                return false;
            }
        }

        public bool Neq(dynamic command) {
            return !Eq(command);
        }

        public new string ToString() {
            return $"JBC: {_data}";
        }

        public dynamic Value {
            get {
                return _data;
            }
            set {
                _data = value;
            }
        }
    }

    public class NoCommand : ICommands {
        public bool Eq(dynamic command) {
            // Any argument that equals 0 under dynamic binding matches, which is the value the
            // getter reports.
            return command == 0;
        }

        public bool Neq(dynamic command) {
            return command != 0;
        }

        public new string ToString() {
            return "NoCommand";
        }

        public dynamic Value {
            get {
                return 0;
            }
            // Writes are discarded, so Value stays 0.
            set {
            }
        }
    }
}
