CREATE TABLE userInfo (Id INTEGER PRIMARY KEY AUTOINCREMENT, firstName nvarchar, lastName nvarchar, email nvarchar, password nvarchar, country nvarchar, cellNo nvarchar, gender nvarchar, dateOfBirth datetime NOT NULL, admin int);
CREATE TABLE video (Id INTEGER PRIMARY KEY AUTOINCREMENT, videoName nvarchar);
CREATE TABLE comment (Id INTEGER PRIMARY KEY AUTOINCREMENT, comment nvarchar, vid int NOT NULL, username nvarchar);
CREATE TABLE question (Id INTEGER PRIMARY KEY AUTOINCREMENT, question nvarchar);
CREATE TABLE answeredQ (Id INTEGER PRIMARY KEY AUTOINCREMENT, qid int NOT NULL, answer nvarchar, username nvarchar);
CREATE TABLE QuestionLike (Id INTEGER PRIMARY KEY AUTOINCREMENT, aid int NOT NULL, username nvarchar, [like] int);
