/*
 * Serializable property bag of three integers, all 0 after the empty constructor. Each property
 * stores or returns its private field unchanged, with no range or link checks.
 */
using System;

namespace Ixtalix.Model
{
    [Serializable]
    public class ActivityParticipant
    {
        private int _ap_code;
        private int _ap_project;
        private int _ap_participant;

        public ActivityParticipant()
        { }
        public int AP_Code
        {
            set { _ap_code = value; }
            get { return _ap_code; }
        }
        public int AP_Project
        {
            set { _ap_project = value; }
            get { return _ap_project; }
        }
        public int AP_Participant
        {
            set { _ap_participant = value; }
            get { return _ap_participant; }
        }

    }
}
