/*
 * Holds the fields of one approval entry as change-notifying properties on ModelBase. Every setter
 * compares the new value with its private backing property. Only when they differ does it store
 * the value and call OnPropertyChanged with the public property's name, so assigning an equal
 * value raises nothing. The one derived state is the timestamp: assigning createUtime splits it
 * and feeds CreateDate and CreateTime through their own setters, which raise their own
 * notifications.
 */
using System;

namespace ZALRIREN.Framework.Models
{
    public class ApprovalDetail: ModelBase
    {
        /// <summary>
        /// Backing storage here and below is a private auto-property rather than a field; the
        /// public wrappers read and write it and own the change check.
        /// </summary>
        private string _wfactionname { get; set; }

        public string wfActionName {
            get { return _wfactionname; }
            set
            {
                // String != compares contents, so the same text in a new string instance does not
                // notify.
                if (_wfactionname != value)
                {
                    _wfactionname = value;
                    OnPropertyChanged("wfActionName");
                }
            }
        }

        private string _createDate { get; set; }

        public string CreateDate
        {
            get { return _createDate; }
            set
            {
                if (_createDate != value)
                {
                    _createDate = value;
                    OnPropertyChanged("CreateDate");

                }
            }
        }

        private string _createTime { get; set; }

        public string CreateTime
        {
            get { return _createTime; }
            set
            {
                if (_createTime != value)
                {
                    _createTime = value;
                    OnPropertyChanged("CreateTime");

                }
            }
        }


        private string _createutime { get; set; }

        public string createUtime
        {
            get { return _createutime; }
            set
            {
                if (_createutime != value)
                {
                    _createutime = value;
                    OnPropertyChanged("createUtime");
                    // Runs after createUtime's own notification, so listeners see createUtime
                    // change first and then CreateDate and CreateTime.
                    OncreateUtimeChange();
                }
            }
        }
        /// <summary>
        /// Splits createUtime at single spaces: "A B" gives CreateDate "A" and CreateTime "B", and
        /// a third part is ignored. A value with no space sets only CreateDate and leaves
        /// CreateTime as it was; null or empty changes neither.
        /// </summary>
        private void OncreateUtimeChange()
        {
            if (!string.IsNullOrEmpty(createUtime)) {
                var parts = createUtime.Split(' ');
                CreateDate = parts[0];
                if (parts.Length > 1)
                    CreateTime = parts[1];
            }
        }
        private long _wfoperationlogid { get; set; }

        public long wfOperationLogId
        {
            get { return _wfoperationlogid; }
            set
            {
                if (_wfoperationlogid != value)
                {
                    _wfoperationlogid = value;
                    OnPropertyChanged("wfOperationLogId");
                }
            }
        }

        private string _wfnodename { get; set; }

        public string wfNodeName
        {
            get { return _wfnodename; }
            set
            {
                if (_wfnodename != value)
                {
                    _wfnodename = value;
                    OnPropertyChanged("wfNodeName");
                }
            }
        }

        private string _username { get; set; }

        public string userName
        {
            get { return _username; }
            set
            {
                if (_username != value)
                {
                    _username = value;
                    OnPropertyChanged("userName");
                }
            }
        }



        private long _taskid { get; set; }

        /// <summary>
        /// taskId is a plain long that starts at 0, so assigning 0 to a new instance raises no
        /// notification.
        /// </summary>
        public long taskId
        {
            get { return _taskid; }
            set
            {
                if (_taskid != value)
                {
                    _taskid = value;
                    OnPropertyChanged("taskId");
                }
            }
        }


        private string _procesinstanceid { get; set; }

        public string procesInstanceId
        {
            get { return _procesinstanceid; }
            set
            {
                if (_procesinstanceid != value)
                {
                    _procesinstanceid = value;
                    OnPropertyChanged("procesInstanceId");
                }
            }
        }

        private string _remark { get; set; }

        public string Remark
        {
            get { return _remark; }
            set
            {
                if (_remark != value)
                {
                    _remark = value;
                    OnPropertyChanged("Remark");
                }
            }
        }

        private int _approvalNo { get; set; }

        public int approvalNo
        {
            get { return _approvalNo; }
            set
            {
                if (_approvalNo != value)
                {
                    _approvalNo = value;
                    OnPropertyChanged("approvalNo");
                }
            }
        }
    }
}
