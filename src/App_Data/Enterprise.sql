-- The site's database: SQLite in place of the Access database the pages were written for.
-- start.sh makes App_Data/Enterprise.db from this file when the .db is missing.

-- Companies, their admins and members
CREATE TABLE CoSystem (CoNo TEXT PRIMARY KEY, CoName TEXT, CoSystemPassword TEXT, CoBylaw TEXT, CoAgreement TEXT,
  CoBylawD3 TEXT, CoBylawP3 TEXT, LoginCode TEXT DEFAULT '', EditChip TEXT DEFAULT '', SubShow TEXT DEFAULT '',
  ExclusiveModeUse INTEGER DEFAULT 0);
CREATE TABLE T_CoSystem_Max (NoMax INTEGER DEFAULT 0);
CREATE TABLE ManageAdmin (SysId INTEGER PRIMARY KEY AUTOINCREMENT, class_id TEXT, AdminId TEXT, Adminname TEXT,
  pwd TEXT, CoNo TEXT, flag INTEGER DEFAULT 0, AdminDate DATETIME DEFAULT CURRENT_TIMESTAMP,
  LogDate DATETIME DEFAULT CURRENT_TIMESTAMP, xynd INTEGER DEFAULT 0, xyndyy INTEGER DEFAULT 0, PercentNum INTEGER DEFAULT 0,
  D3PercentNum INTEGER DEFAULT 0, P3PercentNum INTEGER DEFAULT 0, unpass INTEGER DEFAULT 0, AdminLevel INTEGER DEFAULT 0,
  AdminHelper TEXT DEFAULT '', ParentId TEXT DEFAULT '', ParentAdmin TEXT DEFAULT '', ChildNumber INTEGER DEFAULT 0,
  IpAddress TEXT DEFAULT '', endDate DATETIME DEFAULT CURRENT_TIMESTAMP, AdminMoveTel TEXT DEFAULT '',
  LineState INTEGER DEFAULT 0, AdminEMail TEXT DEFAULT '', VipNumber INTEGER DEFAULT 0);
CREATE TABLE ManageAdmin_Helper (SysId INTEGER PRIMARY KEY AUTOINCREMENT, class_id TEXT, AdminId TEXT, CoNo TEXT, pwd TEXT);
CREATE TABLE SystemUsers (SysId INTEGER PRIMARY KEY AUTOINCREMENT, class_id TEXT, UserId TEXT, username TEXT,
  userpassword TEXT, CoNo TEXT, AdminId TEXT);
CREATE VIEW v_ManageAdmin AS SELECT * FROM ManageAdmin;
CREATE VIEW v_ManageAdmin_Helper AS SELECT * FROM ManageAdmin_Helper;
CREATE VIEW v_SystemUsers AS SELECT * FROM SystemUsers;
CREATE TABLE T_MessageRecord (SysId INTEGER PRIMARY KEY AUTOINCREMENT, CoNo TEXT, Message TEXT);
CREATE TABLE T_ManageLogin (SysId INTEGER PRIMARY KEY AUTOINCREMENT, CoNo TEXT, AdminId TEXT, LoginDate DATETIME DEFAULT CURRENT_TIMESTAMP);
CREATE TABLE CTmSysUserLogin (SysId INTEGER PRIMARY KEY AUTOINCREMENT, UserId TEXT, UserNo TEXT, userIp TEXT,
  Userlongin TEXT, userKey TEXT, loginDate DATETIME DEFAULT CURRENT_TIMESTAMP, sysClass TEXT);

-- Game templates (*Sys) and each company's copies, for Tm, D3 and P3
CREATE TABLE TmClassSys (showid INTEGER, GameType INTEGER, TmClassId TEXT, TmClassName TEXT, TmClassMeom TEXT,
  TmTypeFs REAL, TmTypeFsB REAL, TmTypeFsC REAL, TmTypeFsD REAL, TmTypeFsE REAL, TmTypeFsF REAL, TmTypeFsG REAL,
  TmTypeDd REAL, TmTypeDx REAL, TmTypeDc REAL, TmTypeDz REAL, tmsetupauto INTEGER, tmje REAL, TmPlB REAL, TmPlC REAL,
  TmPlD REAL, TmPlE REAL, TmPlF REAL, TmPlG REAL, TmStepMoney REAL, TmStepPl REAL, TmPlMin REAL, TmStepPlManual REAL, TmPlMax REAL);
CREATE TABLE TmClass (SysId INTEGER PRIMARY KEY AUTOINCREMENT, showid INTEGER, GameType INTEGER, TmClassId TEXT,
  TmClassName TEXT, TmClassMeom TEXT, TmTypeFs REAL, TmTypeFsB REAL, TmTypeFsC REAL, TmTypeFsD REAL, TmTypeFsE REAL,
  TmTypeFsF REAL, TmTypeFsG REAL, TmTypeDd REAL, TmTypeDx REAL, TmTypeDc REAL, TmTypeDz REAL, ManageName TEXT,
  CoNo TEXT, AdminId TEXT, class_id TEXT);
CREATE TABLE TmClassUser (SysId INTEGER PRIMARY KEY AUTOINCREMENT, showid INTEGER, GameType INTEGER, TmClassId TEXT,
  TmClassName TEXT, TmTypeFs REAL, TmTypeFsB REAL, TmTypeFsC REAL, TmTypeFsD REAL, TmTypeDx REAL, TmTypeDz REAL,
  TmTypeDc REAL, TmTypeDd REAL, ManageName TEXT, UserId TEXT, CoNo TEXT, class_id TEXT, AdminId TEXT);
CREATE TABLE TmPlSetupAuto (SysId INTEGER PRIMARY KEY AUTOINCREMENT, showid INTEGER, TmClassId TEXT, TmClassName TEXT,
  ManageName TEXT, CoNo TEXT, tmsetupauto INTEGER, tmje REAL, TmPlB REAL, TmPlC REAL, TmPlD REAL, TmPlE REAL, TmPlF REAL,
  TmPlG REAL, TmStepMoney REAL, TmStepPl REAL, TmPlMin REAL, TmStepPlManual REAL, TmPlMax REAL);
CREATE TABLE TmTypeSys (GameType INTEGER, TmClassId TEXT, TmTypeId TEXT, TmTypeName TEXT, TmTypeValue TEXT,
  TmTypeCaption TEXT, TmTypePl REAL, TmTypePla REAL, TmTypePl_B REAL, TmTypePla_B REAL, TmTypePl_C REAL, TmTypePla_C REAL,
  TmTypePl_D REAL, TmTypePla_D REAL, TmTypePl_E REAL, TmTypePla_E REAL, TmTypePl_F REAL, TmTypePla_F REAL,
  TmTypePl_G REAL, TmTypePla_G REAL, ManageDate DATETIME DEFAULT CURRENT_TIMESTAMP, TmAwardJsgs TEXT, TmAwardJsgsa TEXT,
  cono TEXT DEFAULT '123');
CREATE TABLE TmType (SysId INTEGER PRIMARY KEY AUTOINCREMENT, GameType INTEGER, TmClassId TEXT, TmTypeId TEXT,
  TmTypeName TEXT, TmTypeValue TEXT, TmTypeCaption TEXT, TmTypePl REAL, TmTypePla REAL, TmTypePl_B REAL, TmTypePla_B REAL,
  TmTypePl_C REAL, TmTypePla_C REAL, TmTypePl_D REAL, TmTypePla_D REAL, TmTypePl_E REAL, TmTypePla_E REAL,
  TmTypePl_F REAL, TmTypePla_F REAL, TmTypePl_G REAL, TmTypePla_G REAL, ManageDate DATETIME, TmAwardJsgs TEXT,
  TmAwardJsgsa TEXT, ManageName TEXT, CoNo TEXT);
CREATE TABLE TmMoneyTypeSys (TmMoneyTypeId TEXT, TmMoneyTypeName TEXT, TmMoney REAL);
CREATE TABLE TmMoneyType (SysId INTEGER PRIMARY KEY AUTOINCREMENT, TmMoneyTypeId TEXT, TmMoneyTypeName TEXT,
  TmMoney REAL, ManageName TEXT, CoNo TEXT);
CREATE TABLE TmNoWin (SysId INTEGER PRIMARY KEY AUTOINCREMENT, CoNo TEXT, GameType INTEGER DEFAULT 0, Manageid TEXT,
  ManageName TEXT, UrlWinNoInfo TEXT);
CREATE TABLE TmNoKJ (SysId INTEGER PRIMARY KEY AUTOINCREMENT, CoNo TEXT);
CREATE TABLE tmWinManage (SysId INTEGER PRIMARY KEY AUTOINCREMENT, CoNo TEXT);
CREATE TABLE tmWin (SysId INTEGER PRIMARY KEY AUTOINCREMENT, CoNo TEXT);

-- D3 and P3 keep the same columns as Tm
CREATE TABLE D3ClassSys AS SELECT * FROM TmClassSys WHERE 0;
CREATE TABLE P3ClassSys AS SELECT * FROM TmClassSys WHERE 0;
CREATE TABLE D3TypeSys AS SELECT * FROM TmTypeSys WHERE 0;
CREATE TABLE P3TypeSys AS SELECT * FROM TmTypeSys WHERE 0;
CREATE TABLE D3Class AS SELECT * FROM TmClass WHERE 0;
CREATE TABLE P3Class AS SELECT * FROM TmClass WHERE 0;
CREATE TABLE D3ClassUser AS SELECT * FROM TmClassUser WHERE 0;
CREATE TABLE P3ClassUser AS SELECT * FROM TmClassUser WHERE 0;
CREATE TABLE D3PlSetupAuto AS SELECT * FROM TmPlSetupAuto WHERE 0;
CREATE TABLE P3PlSetupAuto AS SELECT * FROM TmPlSetupAuto WHERE 0;
CREATE TABLE D3Type AS SELECT * FROM TmType WHERE 0;
CREATE TABLE P3Type AS SELECT * FROM TmType WHERE 0;
CREATE TABLE D3NoWin AS SELECT * FROM TmNoWin WHERE 0;
CREATE TABLE P3NoWin AS SELECT * FROM TmNoWin WHERE 0;
CREATE TABLE D3NoKJ (CoNo TEXT);
CREATE TABLE P3NoKJ (CoNo TEXT);
CREATE TABLE D3NoDate (CoNo TEXT);
CREATE TABLE P3NoDate (CoNo TEXT);
CREATE TABLE D3WinManage (CoNo TEXT);
CREATE TABLE P3WinManage (CoNo TEXT);
CREATE TABLE D3Win (CoNo TEXT);
CREATE TABLE P3Win (CoNo TEXT);

-- Zodiac and element number groups
CREATE TABLE tmCombo (Tmid INTEGER, TmCombo TEXT, TmNo TEXT, TmCaption TEXT COLLATE NOCASE); -- Access compares text without case
CREATE TABLE tmproperty (cono TEXT, Tmid TEXT, tmproperty TEXT, tmpropertyCaption TEXT, tmpropertyType TEXT,
  TmTianDi TEXT, TmQianHou TEXT, tmpropertyid TEXT, WX TEXT);

-- Stored procedures: OleDb runs each as INSERT INTO [name] VALUES (...); the trigger copies the
-- company's rows from the template tables, as admin_super's TmClass_Add, TmTypeSys_Add and TmPlSetupAuto_Add do.
CREATE VIEW P_TmClass_add AS SELECT '' AS aAdminId, '' AS aCoNo, '' AS aClassId WHERE 0;
CREATE TRIGGER P_TmClass_add_run INSTEAD OF INSERT ON P_TmClass_add BEGIN
  INSERT INTO TmClass (showid, GameType, TmClassId, TmClassName, TmClassMeom, TmTypeFs, TmTypeFsB, TmTypeFsC, TmTypeFsD, TmTypeFsE, TmTypeFsF, TmTypeFsG, TmTypeDd, TmTypeDx, TmTypeDc, TmTypeDz, ManageName, CoNo, AdminId, class_id)
  SELECT showid, GameType, TmClassId, TmClassName, TmClassMeom, TmTypeFs, TmTypeFsB, TmTypeFsC, TmTypeFsD, TmTypeFsE, TmTypeFsF, TmTypeFsG, TmTypeDd, TmTypeDx, TmTypeDc, TmTypeDz, NEW.aAdminId, NEW.aCoNo, NEW.aAdminId, NEW.aClassId FROM TmClassSys
  WHERE TmClassId NOT IN (SELECT TmClassId FROM TmClass WHERE AdminId = NEW.aAdminId);
END;
CREATE VIEW P_TmType_add AS SELECT '' AS aAdminId, '' AS aCoNo WHERE 0;
CREATE TRIGGER P_TmType_add_run INSTEAD OF INSERT ON P_TmType_add BEGIN
  INSERT INTO TmType (GameType, TmClassId, TmTypeId, TmTypeName, TmTypeValue, TmTypeCaption, TmTypePl, TmTypePla, TmTypePl_B, TmTypePla_B, TmTypePl_C, TmTypePla_C, TmTypePl_D, TmTypePla_D, TmTypePl_E, TmTypePla_E, TmTypePl_F, TmTypePla_F, TmTypePl_G, TmTypePla_G, ManageDate, TmAwardJsgs, TmAwardJsgsa, ManageName, CoNo)
  SELECT GameType, TmClassId, TmTypeId, TmTypeName, TmTypeValue, TmTypeCaption, TmTypePl, TmTypePla, TmTypePl_B, TmTypePla_B, TmTypePl_C, TmTypePla_C, TmTypePl_D, TmTypePla_D, TmTypePl_E, TmTypePla_E, TmTypePl_F, TmTypePla_F, TmTypePl_G, TmTypePla_G, ManageDate, TmAwardJsgs, TmAwardJsgsa, NEW.aAdminId, NEW.aCoNo FROM TmTypeSys
  WHERE TmTypeId NOT IN (SELECT TmTypeId FROM TmType WHERE CoNo = NEW.aCoNo);
END;
CREATE VIEW P_TmMoneyType_add AS SELECT '' AS aAdminId, '' AS aCoNo WHERE 0;
CREATE TRIGGER P_TmMoneyType_add_run INSTEAD OF INSERT ON P_TmMoneyType_add BEGIN
  INSERT INTO TmMoneyType (TmMoneyTypeId, TmMoneyTypeName, TmMoney, ManageName, CoNo)
  SELECT TmMoneyTypeId, TmMoneyTypeName, TmMoney, NEW.aAdminId, NEW.aCoNo FROM TmMoneyTypeSys
  WHERE TmMoneyTypeId NOT IN (SELECT TmMoneyTypeId FROM TmMoneyType WHERE CoNo = NEW.aCoNo);
END;
CREATE VIEW P_TmPlSetupAuto_add AS SELECT '' AS aAdminId, '' AS aCoNo WHERE 0;
CREATE TRIGGER P_TmPlSetupAuto_add_run INSTEAD OF INSERT ON P_TmPlSetupAuto_add BEGIN
  INSERT INTO TmPlSetupAuto (showid, TmClassId, TmClassName, tmsetupauto, tmje, TmPlB, TmPlC, TmPlD, TmPlE, TmPlF, TmPlG, TmStepMoney, TmStepPl, TmPlMin, TmStepPlManual, TmPlMax, ManageName, CoNo)
  SELECT showid, TmClassId, TmClassName, tmsetupauto, tmje, TmPlB, TmPlC, TmPlD, TmPlE, TmPlF, TmPlG, TmStepMoney, TmStepPl, TmPlMin, TmStepPlManual, TmPlMax, NEW.aAdminId, NEW.aCoNo FROM TmClassSys
  WHERE TmClassId NOT IN (SELECT TmClassId FROM TmPlSetupAuto WHERE CoNo = NEW.aCoNo);
END;
CREATE VIEW P_D3Class_add AS SELECT '' AS aAdminId, '' AS aCoNo, '' AS aClassId WHERE 0;
CREATE TRIGGER P_D3Class_add_run INSTEAD OF INSERT ON P_D3Class_add BEGIN
  INSERT INTO D3Class (showid, GameType, TmClassId, TmClassName, TmClassMeom, TmTypeFs, TmTypeFsB, TmTypeFsC, TmTypeFsD, TmTypeFsE, TmTypeFsF, TmTypeFsG, TmTypeDd, TmTypeDx, TmTypeDc, TmTypeDz, ManageName, CoNo, AdminId, class_id)
  SELECT showid, GameType, TmClassId, TmClassName, TmClassMeom, TmTypeFs, TmTypeFsB, TmTypeFsC, TmTypeFsD, TmTypeFsE, TmTypeFsF, TmTypeFsG, TmTypeDd, TmTypeDx, TmTypeDc, TmTypeDz, NEW.aAdminId, NEW.aCoNo, NEW.aAdminId, NEW.aClassId FROM D3ClassSys
  WHERE TmClassId NOT IN (SELECT TmClassId FROM D3Class WHERE AdminId = NEW.aAdminId);
END;
CREATE VIEW P_D3Type_add AS SELECT '' AS aAdminId, '' AS aCoNo WHERE 0;
CREATE TRIGGER P_D3Type_add_run INSTEAD OF INSERT ON P_D3Type_add BEGIN
  INSERT INTO D3Type (GameType, TmClassId, TmTypeId, TmTypeName, TmTypeValue, TmTypeCaption, TmTypePl, TmTypePla, TmTypePl_B, TmTypePla_B, TmTypePl_C, TmTypePla_C, TmTypePl_D, TmTypePla_D, TmTypePl_E, TmTypePla_E, TmTypePl_F, TmTypePla_F, TmTypePl_G, TmTypePla_G, ManageDate, TmAwardJsgs, TmAwardJsgsa, ManageName, CoNo)
  SELECT GameType, TmClassId, TmTypeId, TmTypeName, TmTypeValue, TmTypeCaption, TmTypePl, TmTypePla, TmTypePl_B, TmTypePla_B, TmTypePl_C, TmTypePla_C, TmTypePl_D, TmTypePla_D, TmTypePl_E, TmTypePla_E, TmTypePl_F, TmTypePla_F, TmTypePl_G, TmTypePla_G, ManageDate, TmAwardJsgs, TmAwardJsgsa, NEW.aAdminId, NEW.aCoNo FROM D3TypeSys
  WHERE TmTypeId NOT IN (SELECT TmTypeId FROM D3Type WHERE CoNo = NEW.aCoNo);
END;
CREATE VIEW P_D3PlSetupAuto_add AS SELECT '' AS aAdminId, '' AS aCoNo WHERE 0;
CREATE TRIGGER P_D3PlSetupAuto_add_run INSTEAD OF INSERT ON P_D3PlSetupAuto_add BEGIN
  INSERT INTO D3PlSetupAuto (showid, TmClassId, TmClassName, tmsetupauto, tmje, TmPlB, TmPlC, TmPlD, TmPlE, TmPlF, TmPlG, TmStepMoney, TmStepPl, TmPlMin, TmStepPlManual, TmPlMax, ManageName, CoNo)
  SELECT showid, TmClassId, TmClassName, tmsetupauto, tmje, TmPlB, TmPlC, TmPlD, TmPlE, TmPlF, TmPlG, TmStepMoney, TmStepPl, TmPlMin, TmStepPlManual, TmPlMax, NEW.aAdminId, NEW.aCoNo FROM D3ClassSys
  WHERE TmClassId NOT IN (SELECT TmClassId FROM D3PlSetupAuto WHERE CoNo = NEW.aCoNo);
END;
CREATE VIEW P_P3Class_add AS SELECT '' AS aAdminId, '' AS aCoNo, '' AS aClassId WHERE 0;
CREATE TRIGGER P_P3Class_add_run INSTEAD OF INSERT ON P_P3Class_add BEGIN
  INSERT INTO P3Class (showid, GameType, TmClassId, TmClassName, TmClassMeom, TmTypeFs, TmTypeFsB, TmTypeFsC, TmTypeFsD, TmTypeFsE, TmTypeFsF, TmTypeFsG, TmTypeDd, TmTypeDx, TmTypeDc, TmTypeDz, ManageName, CoNo, AdminId, class_id)
  SELECT showid, GameType, TmClassId, TmClassName, TmClassMeom, TmTypeFs, TmTypeFsB, TmTypeFsC, TmTypeFsD, TmTypeFsE, TmTypeFsF, TmTypeFsG, TmTypeDd, TmTypeDx, TmTypeDc, TmTypeDz, NEW.aAdminId, NEW.aCoNo, NEW.aAdminId, NEW.aClassId FROM P3ClassSys
  WHERE TmClassId NOT IN (SELECT TmClassId FROM P3Class WHERE AdminId = NEW.aAdminId);
END;
CREATE VIEW P_P3Type_add AS SELECT '' AS aAdminId, '' AS aCoNo WHERE 0;
CREATE TRIGGER P_P3Type_add_run INSTEAD OF INSERT ON P_P3Type_add BEGIN
  INSERT INTO P3Type (GameType, TmClassId, TmTypeId, TmTypeName, TmTypeValue, TmTypeCaption, TmTypePl, TmTypePla, TmTypePl_B, TmTypePla_B, TmTypePl_C, TmTypePla_C, TmTypePl_D, TmTypePla_D, TmTypePl_E, TmTypePla_E, TmTypePl_F, TmTypePla_F, TmTypePl_G, TmTypePla_G, ManageDate, TmAwardJsgs, TmAwardJsgsa, ManageName, CoNo)
  SELECT GameType, TmClassId, TmTypeId, TmTypeName, TmTypeValue, TmTypeCaption, TmTypePl, TmTypePla, TmTypePl_B, TmTypePla_B, TmTypePl_C, TmTypePla_C, TmTypePl_D, TmTypePla_D, TmTypePl_E, TmTypePla_E, TmTypePl_F, TmTypePla_F, TmTypePl_G, TmTypePla_G, ManageDate, TmAwardJsgs, TmAwardJsgsa, NEW.aAdminId, NEW.aCoNo FROM P3TypeSys
  WHERE TmTypeId NOT IN (SELECT TmTypeId FROM P3Type WHERE CoNo = NEW.aCoNo);
END;
CREATE VIEW P_P3PlSetupAuto_add AS SELECT '' AS aAdminId, '' AS aCoNo WHERE 0;
CREATE TRIGGER P_P3PlSetupAuto_add_run INSTEAD OF INSERT ON P_P3PlSetupAuto_add BEGIN
  INSERT INTO P3PlSetupAuto (showid, TmClassId, TmClassName, tmsetupauto, tmje, TmPlB, TmPlC, TmPlD, TmPlE, TmPlF, TmPlG, TmStepMoney, TmStepPl, TmPlMin, TmStepPlManual, TmPlMax, ManageName, CoNo)
  SELECT showid, TmClassId, TmClassName, tmsetupauto, tmje, TmPlB, TmPlC, TmPlD, TmPlE, TmPlF, TmPlG, TmStepMoney, TmStepPl, TmPlMin, TmStepPlManual, TmPlMax, NEW.aAdminId, NEW.aCoNo FROM P3ClassSys
  WHERE TmClassId NOT IN (SELECT TmClassId FROM P3PlSetupAuto WHERE CoNo = NEW.aCoNo);
END;

-- Seed rows: the system admin (admin / 123456), the company counter, the game templates
INSERT INTO ManageAdmin (class_id, AdminId, Adminname, pwd, CoNo, AdminLevel)
  VALUES ('000', 'admin', '系统管理员', '098135031251030123003108140156151197087115031000', 'admin', 9);
INSERT INTO T_CoSystem_Max (NoMax) VALUES (1);
INSERT INTO TmClassSys VALUES (1, 0, 'tm01', '特码', '', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1000, 40, 40, 40, 40, 40, 40, 100, 0.5, 30, 0.1, 42);
INSERT INTO TmClassSys VALUES (2, 0, 'tm02', '正码', '', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1000, 7, 7, 7, 7, 7, 7, 100, 0.1, 5, 0.1, 8);
INSERT INTO D3ClassSys SELECT showid, 1, 'd3' || substr(TmClassId, 3), TmClassName, TmClassMeom, TmTypeFs, TmTypeFsB, TmTypeFsC,
  TmTypeFsD, TmTypeFsE, TmTypeFsF, TmTypeFsG, TmTypeDd, TmTypeDx, TmTypeDc, TmTypeDz, tmsetupauto, tmje, TmPlB, TmPlC, TmPlD,
  TmPlE, TmPlF, TmPlG, TmStepMoney, TmStepPl, TmPlMin, TmStepPlManual, TmPlMax FROM TmClassSys;
INSERT INTO P3ClassSys SELECT showid, 2, 'p3' || substr(TmClassId, 3), TmClassName, TmClassMeom, TmTypeFs, TmTypeFsB, TmTypeFsC,
  TmTypeFsD, TmTypeFsE, TmTypeFsF, TmTypeFsG, TmTypeDd, TmTypeDx, TmTypeDc, TmTypeDz, tmsetupauto, tmje, TmPlB, TmPlC, TmPlD,
  TmPlE, TmPlF, TmPlG, TmStepMoney, TmStepPl, TmPlMin, TmStepPlManual, TmPlMax FROM TmClassSys;
INSERT INTO TmMoneyTypeSys VALUES ('m1', '信用额度', 10000);
INSERT INTO TmMoneyTypeSys VALUES ('m2', '单注上限', 1000);
INSERT INTO D3TypeSys (GameType, TmClassId, TmTypeId, TmTypeName, TmTypeValue, TmTypeCaption, TmTypePl)
  VALUES (1, 'd301', 'd3zx', '直选', '', 'zx', 900), (1, 'd302', 'd3zs', '组三', '', 'zs', 300);
INSERT INTO P3TypeSys (GameType, TmClassId, TmTypeId, TmTypeName, TmTypeValue, TmTypeCaption, TmTypePl)
  VALUES (2, 'p301', 'p3zx', '直选', '', 'zx', 900), (2, 'p302', 'p3zs', '组三', '', 'zs', 300);

-- Zodiac groups 1-12 and element groups 32-36: numbers 01-49 split in turn; the types yx1-yx12 and
-- sx121-sx1212 hold the same lists; tmproperty has a row per number for the template company '123'
WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 49)
INSERT INTO tmCombo (Tmid, TmCombo, TmNo, TmCaption)
  SELECT g, '', group_concat(s, ''), 'tmproperty' FROM (SELECT (i - 1) % 12 + 1 AS g, printf('%02d.', i) AS s FROM n ORDER BY g, i) GROUP BY g;
WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 49)
INSERT INTO tmCombo (Tmid, TmCombo, TmNo, TmCaption)
  SELECT g, '', group_concat(s, ''), 'WX' FROM (SELECT (i - 1) % 5 + 32 AS g, printf('%02d.', i) AS s FROM n ORDER BY g, i) GROUP BY g;
INSERT INTO tmCombo (Tmid, TmCombo, TmNo, TmCaption) VALUES (13, '', '', 'tmpropertytype'), (14, '', '', 'tmpropertytype'),
  (15, '', '', 'TmQianHou'), (16, '', '', 'TmQianHou'), (37, '', '', 'tmproperty_td'), (38, '', '', 'tmproperty_td');
WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 49)
INSERT INTO tmproperty (cono, Tmid, tmproperty, tmpropertyCaption, tmpropertyType, TmTianDi, TmQianHou, tmpropertyid, WX)
  SELECT '123', printf('%02d', i), '', '', '', '', '', '', '' FROM n;
INSERT INTO TmTypeSys (GameType, TmClassId, TmTypeId, TmTypeName, TmTypeValue, TmTypeCaption, TmTypePl)
  SELECT 0, 'tm01', 'yx' || Tmid, '生肖' || Tmid, TmNo, 'yx' || Tmid, 11 FROM tmCombo WHERE TmCaption = 'tmproperty'
  UNION ALL SELECT 0, 'tm02', 'sx12' || Tmid, '十二生肖' || Tmid, TmNo, 'sx12' || Tmid, 11 FROM tmCombo WHERE TmCaption = 'tmproperty';
INSERT INTO TmType (GameType, TmClassId, TmTypeId, TmTypeName, TmTypeValue, TmTypeCaption, TmTypePl, ManageDate, ManageName, CoNo)
  SELECT GameType, TmClassId, TmTypeId, TmTypeName, TmTypeValue, TmTypeCaption, TmTypePl, ManageDate, 'admin', cono FROM TmTypeSys;
