/*
 * Backs the compose-message dialog. It keeps the recipients both as a semicolon-separated address
 * string and as a phonebook list, and also holds the body text. CalculateChar picks an encoding
 * the text fits and that user or application settings allow, computes the segment count and
 * remaining characters, and caps the body at ten segments. ClickButtonSend then reuses the
 * encoding and block count left by that calculation: it validates every number, asks for
 * confirmation when more than one segment is needed, and passes the phonebook, body and encoding
 * to the message center.
 */
using System;
using System.Text;
using Gardetix.TeldaLor.Pcsw.Card;
using System.Windows.Forms;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
   public class WriteMessagePresenter : IWriteMessagePresenter
   {
      private PresenterCore myCore;
      private IWriteMessageView myView;

      private PhonebookCacheCollection myPhonebook;
      private string myAddress;
      private string myBody;
      private MessageFormat encoding;

      /// <summary>
      /// 1 for a new message, 2 when only an address was given, 3 when text was given;
      /// ClickMenuHelp maps this value to a help page.
      /// </summary>
      private int myHelpIndex;

      private bool myStatusReport;

      /// <summary>
      /// Ten segments of 153 characters; CalculateChar sets the cap again for each encoding.
      /// </summary>
      private int myMaxLength = ( 153 * 10 );
      /// <summary>
      /// Remaining characters in the last segment and the number of segments; both are recomputed
      /// by CalculateChar and reset when a new view is created.
      /// </summary>
      private int leftover = 0;
      private int blocks = 1;

      public bool SendAllowed
      {
         get
         {
            // Recipients and body must both be non-empty, and whitespace-only values still count
            // as present.
            return( !string.IsNullOrEmpty( myAddress ) && !string.IsNullOrEmpty( myBody ) );
         }
      }

      public bool CheckChangedStatusReport
      {
            get {return myStatusReport;}
            set {myStatusReport = value;}
      }

      public string Address
      {
            get { return myAddress; }
      }

      public int MaxLength
      {
            get { return myMaxLength; }
      }

      public string Body
      {
         get { return myBody; }
      }

      public PresenterCore PresenterCore
      {
         get { return myCore; }
      }

      internal IWriteMessageView View
      {
         get { return myView; }
      }

      internal WriteMessagePresenter( PresenterCore core, PhonebookCacheCollection book, string text )
      {
    		Log.Presenter( "WriteMessagePresenter constructor" );

         myCore = core;
         myBody = text;
         myPhonebook = book;

         // Only an exactly empty string selects the new-message help page, so null text takes
         // index 3 here.
         if ( text == String.Empty )
             myHelpIndex = 1;
         else
             myHelpIndex = 3;

         UpdateAddressTextBox();
      }

      internal WriteMessagePresenter( PresenterCore core, string address, string text )
      {
    		Log.Presenter( "WriteMessagePresenter constructor" );

         myCore = core;
         myBody = text;

         if ( address == String.Empty && text == String.Empty )
             myHelpIndex = 1;
         else if ( text == String.Empty )
             myHelpIndex = 2;
         else
             myHelpIndex = 3;

         // The single entry is created with a null name, and an empty address still adds one entry
         // with an empty number.
         myPhonebook = new PhonebookCacheCollection();
         myPhonebook.Add( new PhonebookEntry( null, address ) );

         UpdateAddressTextBox();
      }

      private void UpdateAddressTextBox()
      {
    		// Joins the entry numbers with semicolons; for example, numbers 123 and 456 give
    		// "123;456".
    		myAddress = string.Empty;

         foreach( PhonebookEntry pb in myPhonebook )
         {
             if ( ! string.IsNullOrEmpty( myAddress ) )
                myAddress += ";";

             myAddress += pb.Number;
         }
      }

      private void UpdatePhonebook()
      {
         // The list is rebuilt from scratch on every address edit, so names from a phonebook
         // selection are replaced by empty names.
         myPhonebook.Clear();

         // build phone book by breaking up the semi-colon delimited address value
         string[] numbers = myAddress.Split( new char[] { ';' } );
         foreach ( string number in numbers )
         {
             string address = number.Trim();
             // Parts that are empty after trimming are skipped; for example, "123; ;456" gives two
             // entries.
             if( ! string.IsNullOrEmpty( address ))
                myPhonebook.Add( new PhonebookEntry( string.Empty, address ) );
         }
      }

      public void Start()
      {
    		// The view is created once and reused, and the counters are reset only when a new view
    		// is created.
    		if ( myView == null )
    		{
    		   // Prepare new view
    		   myView = myCore.ViewCore.WriteMessageView( this );
             leftover = 0;
             blocks = 1;
    		}

    		myView.Start();

         myView.Synchronize();
         myView.SynchronizeMessage();

         // When recipients are already known, focus goes straight to the body.
         if ( ! string.IsNullOrEmpty( myAddress ))
            myView.SetBodyFocus();
      }

      public void SetTextAddress( string text )
      {
    		Log.Presenter( "WriteMessage SetTextAddress" );

         myAddress = text;
         // null becomes an empty string so that the Split in UpdatePhonebook does not fail.
         if ( myAddress == null )
            myAddress = string.Empty;

         // update Phone Book with new address
         UpdatePhonebook();

    		myView.Synchronize();
      }

      public void SetTextBody( string text )
      {
         myBody = text;
    		myView.Synchronize();
      }

      private MessageFormat DetermineEncodingScheme( string text, ref int encLength )
      {
         MessageFormat use = MessageFormat.Unknown;
         byte[] convBuffer;

         // A non-empty GSM buffer means every character has a GSM 7-bit code. Its byte length
         // counts escaped characters twice and becomes the length used for segment counting.
         convBuffer = Encode7Bit( text );
         if ( convBuffer.Length > 0 )
         {
            use = MessageFormat.SevenBit;
            encLength = convBuffer.Length;
         }
         else
         {
            // Encode8Bit's result only signals whether the text fits: its length equals the text
            // length when all characters are at most 255. For 8-bit and 16-bit text, encLength
            // keeps the caller's character count. Empty text yields an empty 7-bit buffer, so it
            // ends up here and is classed as EightBit.
            convBuffer = Encode8Bit( text );

            if ( convBuffer.Length == text.Length )
               use = MessageFormat.EightBit;
            else
               use = MessageFormat.SixteenBit;
         }

         return use;
      }

      private bool IsEncodingUserAccepted( MessageFormat format )
      {
         bool accepted = false;
         int sMSCharacterSetUserSettings = myCore.UserSettings.SmsCharacterSet;

			// If user has not selected at least one character set, use the one from application.config
			// If it has not been set in application.config, the default is GSM 7-bit
			if( sMSCharacterSetUserSettings == 0 )
			{
            sMSCharacterSetUserSettings = myCore.ApplicationSettings.SMSCharacterSet;
			}

         // MessageFormat values are tested as bit flags, so one setting can allow several formats
         // at once.
         if ( ( sMSCharacterSetUserSettings & ( int )format ) == ( int )format )
        	{
				accepted = true;
			}

         return accepted;
      }

      private bool CanEncodingBeConvertedToUserAccepted( MessageFormat format, out MessageFormat convertedFormat )
      {
         bool canBeConverted = false;
         int sMSCharacterSetUserSettings = myCore.UserSettings.SmsCharacterSet;

			convertedFormat = format;

			// If user has not selected at least one character set, use the one from application.config
			// If it has not been set in application.config, the default is GSM 7-bit
			if( sMSCharacterSetUserSettings == 0 )
			{
            sMSCharacterSetUserSettings = myCore.ApplicationSettings.SMSCharacterSet;
			}

			// Currently we only support convertion from SevenBit to SixteenBit
      	if ( format == MessageFormat.SevenBit )
      	{
         	// Only 7-bit text can switch, and only to 16-bit when that flag is allowed; any other
         	// input comes back unchanged with false.
         	if ( ( sMSCharacterSetUserSettings & ( int )MessageFormat.SixteenBit ) == ( int )MessageFormat.SixteenBit )
         	{
            	convertedFormat = MessageFormat.SixteenBit;
            	canBeConverted = true;
			 	}
      	}

         return canBeConverted;
      }

      public bool CalculateChar( ref string text, ref string message )
      {
         // Starts as the character count; DetermineEncodingScheme replaces it with the GSM byte
         // count for 7-bit text.
         int encLength = text.Length;
         blocks = 1;
         leftover = 0;
         bool encodingIsAccepted = false;
         bool encodingCanBeConverted = false;
         bool retVal = false;
         encoding = DetermineEncodingScheme( text, ref encLength );

         // Check if user/application supports character set
         encodingIsAccepted = IsEncodingUserAccepted( encoding );

         // When the detected format is not allowed, 7-bit text may still be sent as 16-bit, and in
         // that case the out argument overwrites encoding.
         if ( ! encodingIsAccepted )
         {
            // Check if it can be converted
            encodingCanBeConverted = CanEncodingBeConvertedToUserAccepted( encoding, out encoding ); // <= MIGHT TRIGGER ENCODING CHANGE!
            if ( encodingCanBeConverted )
            {
               encodingIsAccepted = true;
            }
         }

    	   if ( encodingIsAccepted )
    	   {
            switch ( encoding )
            {
            case MessageFormat.SevenBit:
               // The cap is ten segments at the multi-segment size of each format.
               myMaxLength = (153*10);
               break;

            case MessageFormat.EightBit :
               myMaxLength = (134*10);
               break;

            case MessageFormat.SixteenBit:
               myMaxLength = (67*10);
               break;
            }

            // Update leftover chars and number of segments in message
            #region switch ( encoding )
            switch ( encoding )
            {
            case MessageFormat.SevenBit:
               // A single segment holds 160, 140 or 70 units, while longer text is split into
               // segments of 153, 134 or 67. For 7-bit text of 200 units, the loop runs once
               // (blocks 2, 47 left), which gives 153 - 47 = 106 remaining. Exactly 306 units
               // gives blocks 2 and 0 remaining.
               leftover = encLength;

               if ( leftover <= 160 )
               {
                  leftover = ( 160 - leftover );
               }
               else
               {
                  while ( leftover > 153 )
                  {
                     blocks++;
                     leftover -= 153;
                  }

                  leftover = ( 153 - leftover );
               }
               break;

            case MessageFormat.EightBit:
               leftover = encLength;
               if ( leftover <= 140 )
               {
                  leftover = ( 140 - leftover );
               }
               else
               {
                  while ( leftover > 134 )
                  {
                     blocks++;
                     leftover -= 134;
                  }

                  leftover = ( 134 - leftover );
               }
               break;

            case MessageFormat.SixteenBit:
               // For example, 150 characters loop twice (83 left, then 16), which gives 3 blocks
               // and 67 - 16 = 51 remaining.
               leftover = encLength;
               if ( leftover <= 70 )
               {
                  leftover = ( 70 - leftover );
               }
               else
               {
                  while ( leftover > 67 )
                  {
                     blocks++;
                     leftover -= 67;
                  }

                  leftover = ( 67 - leftover );
               }
               break;
            } // switch ( encoding )
            #endregion

            // Beyond ten segments, the stored body is cut to the ten-segment limit and the view is
            // refreshed.
            if ( blocks > 10 )
            {
               // truncate text to 10 blocks
               switch ( encoding )
               {
               case MessageFormat.SevenBit:
                  myBody = myBody.Substring( 0, Math.Min( 1530, myBody.Length ) );
                  break;

               case MessageFormat.EightBit:
                  myBody = myBody.Substring( 0, 1340 );
                  break;

               case MessageFormat.SixteenBit:
                  myBody = myBody.Substring( 0, Math.Min( 670, myBody.Length ) );
                  break;
               }
               myView.SynchronizeMessage();
            }

            // The resource format receives the block count as its first argument and the remaining
            // characters as its second.
            message = String.Format( Card.Resources.Messages.WriteMessages_Message_RemainingCharacters, blocks.ToString(), leftover.ToString() );
            retVal = true;
         }
         else
         {
            if( text.Length > 0 )
            {
               // When no allowed encoding fits, the last character is dropped from the caller's
               // text and false is returned; message is left unchanged in that case.
               text = text.Substring( 0, text.Length - 1 );
            }
            retVal = false;
         }

         // The body is set to text in both branches, so it follows whatever the caller's text now
         // holds.
         myBody = text;

         return retVal;
      }

      private byte[] Encode7Bit( string text )
      {
	 		// Big-endian UTF-16 without a byte order mark writes two bytes per character, high
	 		// byte first, which is the layout UnicodeToGsm reads.
	 		UnicodeEncoding ue = new UnicodeEncoding( true, false );

    		byte[] unicode;
    		unicode = ue.GetBytes( text );

    		byte[] retVal = UnicodeToGsm( unicode );

    		return retVal;
      }

      private byte[] Encode8Bit( string text )
      {
      	bool retVal = true;
      	foreach( char ch in text )
      	{
      	   int code = (int)ch;
      	   if ( code > 255 || code < 0 )
      	   {
      	      retVal = false;
      	      break;
      	   }
      	}

      	// The array contents stay zero and only the length is read by DetermineEncodingScheme: it
      	// equals the text length when every character is at most 255, and is two more otherwise.
      	if( retVal == true )
      	{
      		return new byte[text.Length];
      	}

      	return new byte[(text.Length + 2)];
      }

      private byte[] Encode16Bit( string text )
      {
	 		UnicodeEncoding ue = new UnicodeEncoding( true, false );

    		byte[] unicode;
    		unicode = ue.GetBytes( text );
    		return unicode;
      }

      private static byte[] UnicodeToGsm( byte[] unicode )
      {
            // Alloc result array max can be 1 character unicode 4 bytes will be 2 bytes in GSM.
            byte[] gsm = new byte[unicode.Length];
            int index = 0, gsmCount = 0;
            short code16;

            // NOTE: We must assume that unicode is in big-endian since we use .NET's UnicodeEncoding
            // to get unicode out of a string.
            for ( index=0; index<unicode.Length; index+=2 )
            {
               bool foundMatch = false;

               // Rebuilds the 16-bit code from the high and low byte of each pair.
               code16 = (short)( unicode[index]<<8 );
               code16 |= unicode[index+1];

               // First search escape codes
               int i;
               // A character found in the escape table produces two bytes, the 0x1B marker and the
               // table value, so gsmCount advances once here and once at the end of the loop.
               for ( i=0; i<SmsUtilities.unicodeEscapeTable.Length; i++ )
               {
                    if( SmsUtilities.unicodeEscapeTable[i] == code16 )
                    {
                        gsm[gsmCount++] = (byte)0x1B;   // Escape code
                        gsm[gsmCount] = (byte)SmsUtilities.gsmEscapeTable[i];   // Escaped character
                        foundMatch = true;
                        break;
                    }
               }

               // If no match was found in escape code, search for match in normal table.
               if( foundMatch == false )
               {
                    for (i=0; i<SmsUtilities.gsmToUnicodeTable.Length; i++) {
                        if (SmsUtilities.gsmToUnicodeTable[i] == code16) {
                            // The GSM code is the character's index in the table.
                            gsm[gsmCount] = (byte)i;
                            foundMatch = true;
                            break;
                        }
                    }

                    // No GSM representation: text cannot be 7-bit encoded
                    if (foundMatch == false) {
                        return new byte[0];
                    }
               }

               gsmCount++;
            }

            // Strip result array.
            byte[] stripped = new byte[gsmCount];
            // The buffer was sized for two bytes per character, and only the gsmCount bytes
            // actually written are returned; for example, three characters with one escape give
            // four bytes.
            Array.Copy( gsm, stripped, gsmCount );
            return stripped;
      }

      public void CenterOnMessagesView()
      {
         // A view that is not a Form is passed on as null.
         myCore.ViewCore.CenterOnMessagesView( myView as Form );
      }

      public void ClickButtonClose()
      {
    		Log.Presenter( "WriteMessage ClickButtonClose" );

         // Clear to indicate that view is closed
         myView = null;
      }

      public void ClickButtonAddress()
      {
         // view selecting numbers from address book
         myCore.StartWriteMessageTo_Presenter( this );

    		Log.Presenter( "WriteMessage ClickButtonAddress" );

      }

      public void ClickButtonSend()
      {
         // Leading and trailing separators are removed first, but an empty part between two
         // semicolons still fails the length check below.
         myAddress = myAddress.Trim( new char[] { ';' } );

         // build address by breaking up the semi-colon delimited values
         string[] numbers = myAddress.Split( new char[] { ';' } );
         foreach ( string number in numbers )
         {
            string num = number;
            // One leading plus is ignored, and the rest must be 3 to 20 characters of digits, '#'
            // or '*'; for example, "+12" fails as too short.
            if( num.StartsWith( "+" ) )
               num = num.Substring( 1 );
            if( num.Length < 3 || num.Length > 20 )
            {
                string text = Card.Resources.Messages.WriteMessages_Error_DestinationNumberInvalidLength;
                string caption = Card.Resources.MiscStrings.ApplicationName;

                MessageDisplay.ShowStatusMessage (text, caption, MessageDisplay.Severity.Error);
                // The first invalid number shows an error and aborts the whole send.
                return;
            }

            foreach (char c in num)
            {
                switch (c)
                {
                    case '#':
                    case '*':
                        continue;

                    default:
                        if(c < '0' || c > '9')
                            {
                            string text = Card.Resources.Messages.WriteMessages_Error_DestinationNumberContainsInvalidCharacters;
                            string caption = Card.Resources.MiscStrings.ApplicationName;

                            MessageDisplay.ShowStatusMessage (text, caption, MessageDisplay.Severity.Error);
                            return;
                        }
                            break;
                }
            }
         }

         DialogResult result = DialogResult.Yes;

         // Confirmation uses the block count from the last CalculateChar, and single-segment
         // messages are sent without asking.
         if( blocks > 1 )
         {
            string text = String.Format( Card.Resources.Messages.WriteMessages_Message_ConfirmSend, blocks.ToString() );
            result = MessageBox.Show( text,
                                      Card.Resources.MiscStrings.MessageBoxCaption_ConfirmSend, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation );
         }

    		Log.Presenter( "WriteMessage ClickButtonSend" );

         // The recipients come from the phonebook, not the address string, and are sent with the
         // encoding CalculateChar chose and the status-report flag.
         if ( result == DialogResult.Yes )
         {
            // Send message
            myCore.MessageCenter.Send( myPhonebook, myBody, encoding, myStatusReport );

            // Close the view
            myView.Stop();
         }
      }

      public object ClickMenuHelp( object sender, string HelpPage )
      {
          // The page follows myHelpIndex, and any value other than 1 or 2 gives the forward page.
          if ( myHelpIndex == 1 )
              myCore.DisplyHelp( sender, @"create_message.htm" );
          else if ( myHelpIndex == 2 )
              myCore.DisplyHelp( sender, @"send_reply.htm") ;
          else
              myCore.DisplyHelp( sender, @"forward_message.htm" ) ;
          return null;
      }
   }
}
