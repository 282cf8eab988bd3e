-- Schema of the welvabexEntities database (SQLite), applied at start to a new App_Data/welvabex.db.
CREATE TABLE wn_bm (
  ID integer PRIMARY KEY AUTOINCREMENT,
  Name nvarchar NOT NULL,
  Description nvarchar,
  Remarks nvarchar,
  Code nvarchar
);
CREATE TABLE wn_dwxsl (
  ID integer PRIMARY KEY AUTOINCREMENT,
  UnitName nvarchar,
  UploadDate datetime,
  Title nvarchar,
  Content nvarchar,
  fileurl nvarchar,
  OriginalFileName nvarchar
);
CREATE TABLE wn_grswtx (
  ID integer PRIMARY KEY AUTOINCREMENT,
  UserName nvarchar,
  Score1 int,
  Score2 int,
  Score3 int,
  Score4 int,
  Score5 int,
  Score6 int,
  Score7 int,
  Score8 int,
  Score9 int,
  Score10 int,
  mymour int,
  mouymour int,
  StartTime datetime,
  EndTime datetime,
  fileurl nvarchar,
  OriginalFileName nvarchar
);
CREATE TABLE wn_grxsl (
  ID integer PRIMARY KEY AUTOINCREMENT,
  UserName nvarchar,
  Date datetime,
  Title nvarchar,
  Content nvarchar,
  fileurl nvarchar,
  OriginalFileName nvarchar
);
CREATE TABLE wn_gyfl (
  ID integer PRIMARY KEY AUTOINCREMENT,
  Name nvarchar,
  Description nvarchar,
  Remark nvarchar
);
CREATE TABLE wn_gyzyfb (
  ID integer PRIMARY KEY AUTOINCREMENT,
  CategoryId int,
  ResourceCategory nvarchar,
  Summary nvarchar,
  PublishedBy nvarchar,
  fileurl nvarchar,
  ApplicantUser nvarchar,
  SubmitTime datetime,
  IsReviewed bit,
  ReviewerName nvarchar,
  UploadPoints int,
  DownloadPoints int,
  UploadDate int,
  Uploader int,
  UploadTimes int,
  FileFormat int,
  ApplicantDepartment nvarchar,
  OriginalFileName nvarchar
);
CREATE TABLE wn_jfsz (
  ID integer PRIMARY KEY AUTOINCREMENT,
  UploadScore int,
  DownloadScore int
);
CREATE TABLE wn_rjzc (
  ID integer PRIMARY KEY AUTOINCREMENT,
  Title nvarchar,
  Note nvarchar
);
CREATE TABLE wn_xtgg (
  ID integer PRIMARY KEY AUTOINCREMENT,
  kssj datetime,
  ggbt nvarchar,
  ggnr nvarchar,
  fbyh nvarchar
);
CREATE TABLE wn_yh (
  ID integer PRIMARY KEY AUTOINCREMENT,
  yhm nvarchar,
  mm nvarchar,
  zsxm nvarchar,
  qx nvarchar,
  bm nvarchar
);
CREATE TABLE wn_yhly (
  ID integer PRIMARY KEY AUTOINCREMENT,
  Author nvarchar,
  Title nvarchar,
  Description nvarchar,
  PostedTime datetime,
  AttachmentUrl nvarchar,
  Recipient nvarchar,
  blybm nvarchar,
  IsRead bit,
  ReadTime datetime,
  OriginalFileName nvarchar
);
CREATE TABLE wn_yhqx (
  ID integer PRIMARY KEY AUTOINCREMENT,
  Name nvarchar
);
CREATE TABLE t_base_xzgk_cjglyxggg (
  Bgbm nvarchar NOT NULL PRIMARY KEY,
  XKXM nvarchar
);
