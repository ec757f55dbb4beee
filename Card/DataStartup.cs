using System;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>
    /// Card family, chosen from the device friendly name. None is 0, the value of an erased
    /// identity, so it also stands for "no card".
    /// </summary>
    public enum CardType
    {
        None = 0,
        Unknown,
        Agere,
        Broadcom,
        Ericsson,
        Calvalin
    }

    /// <summary>
    /// Card model, chosen from the device friendly name.
    /// </summary>
    public enum CardModel
    {
        Unknown = 0,
        GC95,
        GC99,
        EricssonMobilePlatform,
        F3507g,
        DellWireless5530,
        PC300,
        MD300,
        EC400,
        EC400g,
        MD400,
        MD400g,
        MC85,
        MC87,
        MC8790G,
        MC7330G,
        BT13,
        TC13,
        RT26,
        RTT
    }

    /// <summary>
    /// True while the command center has an open card.
    /// </summary>
    public sealed class InsertedData
        : DataAbstractBase
    {
        private bool myIsInserted;

        public bool IsInserted
        {
            get { return myIsInserted; }
            internal set { myIsInserted = value; }
        }

        public InsertedData()
        {
            Erase();
        }

        /// <summary>Notifies with the data marked valid.</summary>
        internal void Notify()
        {
            Notify(true);
        }

        internal override void Erase()
        {
            IsValid = false;
            myIsInserted = false;
        }

        internal override string InfoString()
        {
            return "InsertedData " + myIsInserted;
        }
    }

    /// <summary>
    /// True once the card answers AT commands (AT+CMEE=1 accepted), and the driver version.
    /// </summary>
    public sealed class CommunicatingData
        : DataAbstractBase
    {
        private bool myIsCommunicating;
        private string myDriverVersion;

        public bool IsCommunicating
        {
            get { return myIsCommunicating; }
            internal set { myIsCommunicating = value; }
        }

        public string DriverVersion
        {
            get { return myDriverVersion; }
            internal set { myDriverVersion = value; }
        }

        public CommunicatingData()
        {
            Erase();
        }

        /// <summary>Notifies with the data marked valid.</summary>
        internal void Notify()
        {
            Notify(true);
        }

        internal override void Erase()
        {
            IsValid = false;
            myIsCommunicating = false;
            myDriverVersion = string.Empty;
        }

        internal override string InfoString()
        {
            return "CommunicatingData " + myIsCommunicating;
        }
    }

    /// <summary>
    /// Friendly name, type and model of the card. Erase gives type None.
    /// </summary>
    public sealed class IdentityData
        : DataAbstractBase
    {
        private string myFriendlyName;
        private CardType myType;
        private CardModel myModel;

        public string FriendlyName
        {
            get { return myFriendlyName; }
            internal set { myFriendlyName = value; }
        }

        public CardType Type
        {
            get { return myType; }
            internal set { myType = value; }
        }

        public CardModel Model
        {
            get { return myModel; }
            internal set { myModel = value; }
        }

        public IdentityData()
        {
            Erase();
        }

        /// <summary>Notifies with the data marked valid.</summary>
        internal void Notify()
        {
            Notify(true);
        }

        internal override void Erase()
        {
            IsValid = false;
            myFriendlyName = string.Empty;
            myType = CardType.None;
            myModel = CardModel.Unknown;
        }

        internal override string InfoString()
        {
            return "IdentityData " + myType + " " + myModel;
        }
    }

    /// <summary>
    /// Whether the device search found a card.
    /// </summary>
    public sealed class CardFoundData
        : DataAbstractBase
    {
        private bool myIsFound;

        public bool IsFound
        {
            get { return myIsFound; }
            internal set { myIsFound = value; }
        }

        public CardFoundData()
        {
            Erase();
        }

        /// <summary>Notifies, keeping the validity the caller set.</summary>
        internal void Notify()
        {
            Notify(IsValid);
        }

        internal override void Erase()
        {
            IsValid = false;
            myIsFound = false;
        }

        internal override string InfoString()
        {
            return "CardFoundData " + myIsFound;
        }
    }
}
